/*
 * Shows the number of qualified players against the number needed, as "qualified / needed". Each
 * win event adds one, and the game start event reads the needed count from the manager component.
 * When the object appears after the game has started, it reads both values from the verified frame
 * instead.
 */
using System;
using Cysharp.Threading.Tasks;
using Quantum;
using Quantum.Collections;
using UnityEngine;
using UnityEngine.UI;


public class GLRL_UIQualifiedTracker : MonoBehaviour
{
    [SerializeField] private Text txtNumberQualified;
    private int totalPlayerNeedToQualified;
    private int totalPlayerQualified;
    
    const string TEXT_NUMBER_QUALIFIED_FORMAT = "{0} / {1}";
    
    async void Awake()
    {
        QuantumEvent.Subscribe<EventOnPlayerWin>(this, HandlePlayerWin);
        QuantumEvent.Subscribe<EventGameStartPlaying>(this, SetNeedToQualifiedNumber);
        // The wait is cancelled if this object is destroyed first.
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());

        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private unsafe void ResyncData()
    {
        Frame f = QuantumGameUpdater.verifyFrame;

        QList<EntityRef> listWinPlayer = default;
        if (f.Global->refListWinPlayer.TryGetListNotEmpty(f, out listWinPlayer))
        {
            // Replaces any count gathered from events with the length of the frame's win list; an
            // empty list leaves the count as it was.
            totalPlayerQualified = listWinPlayer.Count;
        }
        
        GetTotalPlayerNeedToVerify();
    }

    private void HandlePlayerWin(EventOnPlayerWin callback)
    {
        totalPlayerQualified++;
        // For example, 3 qualified out of 5 needed reads "3 / 5".
        txtNumberQualified.text = string.Format(TEXT_NUMBER_QUALIFIED_FORMAT, totalPlayerQualified, totalPlayerNeedToQualified);
    }

    void SetNeedToQualifiedNumber(EventGameStartPlaying callback)
    {
        GetTotalPlayerNeedToVerify();
    }
    
    void GetTotalPlayerNeedToVerify()
    {
        var filter = QuantumGameUpdater.verifyFrame.Filter<GreenLightRedLightManagerComp>();
        // If several managers exist, the last one iterated sets the needed count.
        while (filter.Next(out _, out var manager))
        {
            totalPlayerNeedToQualified = manager.NumPlayerWinGame;
        }
        
        txtNumberQualified.text = string.Format(TEXT_NUMBER_QUALIFIED_FORMAT, totalPlayerQualified, totalPlayerNeedToQualified);
    }
}
