/*
 * Counts deaths from explosion and lose events and counts wins from win events. Once a verified
 * frame exists, every Update writes the death count into the qualified text, but only when
 * gameMode is 2 or 3.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Quantum;

public class GameTimeTracker : MonoBehaviour
{
    [SerializeField] private int gameMode;
    
    [SerializeField] private Text qualified;
    private int numPlayerWin;
    private int numPlayerDeath;
    private void Awake()
    {
        numPlayerWin = 0; 
        numPlayerDeath = 0;
        QuantumEvent.Subscribe<EventOnPlayerWin>(listener: this, handler: HandlePlayerWin);
        // Each explosion and each loss counts as one death; player wins are counted but never shown.
        QuantumEvent.Subscribe<EventExplode>(listener: this, handler: HandleExplored);
        QuantumEvent.Subscribe<EventOnPlayerLose>(listener: this, handler: HandleLose);
    }

    private void HandleExplored(EventExplode callback)
    {
        numPlayerDeath++;
    }
    private void HandleLose(EventOnPlayerLose callback)
    {
        numPlayerDeath++;
    }
    private void HandlePlayerWin(EventOnPlayerWin eventData)
    {
        numPlayerWin++;
    }
    void Start()
    {
    }
    void Update()
    {
        if (QuantumRunner.Default == null || QuantumRunner.Default.Game == null || QuantumRunner.Default.Game.Frames.Verified == null)
            return;
        UpdateInfo(qualified);

    }

    private void UpdateInfo(Text txt)
    {
        // Any other gameMode leaves the text untouched, even though the counters keep changing.
        if (gameMode == 2 || gameMode == 3)
        {
            txt.text = numPlayerDeath.ToString();
        }
    }

}
