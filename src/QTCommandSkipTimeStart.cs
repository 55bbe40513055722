/*
 * While the instruction canvas is active, counts timeCanSkip down each frame. Once it reaches zero
 * the skip text appears, and any key hides the canvas and sends a skip-time-start command. Sending
 * waits until the default runner has a game with local players, and that wait is cancelled if this
 * object is destroyed first.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using Input = UnityEngine.Input;

public class QTCommandSkipTimeStart : MonoBehaviour
{
    [SerializeField] private GameObject instructionCanvas;
    [SerializeField] private float timeCanSkip;
    [SerializeField] private GameObject skipTxt;
    [SerializeField] private float time;
    
    private System.Threading.CancellationTokenSource cancelToken;

    private void Start()
    {
        cancelToken = new System.Threading.CancellationTokenSource();
    }

    void Update()
    {  
        if(!instructionCanvas.activeInHierarchy) return;
        timeCanSkip -= Time.deltaTime;
        if(timeCanSkip <= 0) 
        {   
            skipTxt.SetActive(true);
            if (Input.anyKey)
            {
                instructionCanvas.SetActive(false);
                CommandSkip();
            }
            
        }
    }

    private async void CommandSkip()
    {
        await UniTask.WaitUntil(() => QuantumRunner.Default && QuantumRunner.Default.Game != null && QuantumRunner.Default.Game.GetLocalPlayers().Length != 0, cancellationToken: cancelToken.Token);
        QuantumRunner.Default.Game.SendCommand(new CommandSkipTimeStart()
        {
            timeSetup = FPMathUtils.ToFP(time)
        });
        // With the token dropped after sending, OnDestroy has nothing left to cancel.
        cancelToken = null;
    }
    
    private void OnDestroy()
    {
        cancelToken?.Cancel();
    }
}
