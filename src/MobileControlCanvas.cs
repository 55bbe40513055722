using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityScreenNavigator.Runtime.Core.Page;

public class MobileControlCanvas : MonoBehaviour
{
    [SerializeField]
    protected CanvasGroup canvasGroupMobile;
    [SerializeField]
    private bool forceMobileControl;

    /// <summary>
    /// Subscribing comes first so the start event can show the controls while the game state is
    /// still unknown.
    /// </summary>
    protected virtual async void Awake()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this, new DispatchableHandler<EventBeginTimerStartGame>(EnableWhenStart));
        // Forcing mobile control removes the PC input tracker so the two input paths never run
        // together.
        if(forceMobileControl)
        {
            var pcInput = FindObjectOfType<PCInputTracker>();
            if(pcInput)
                Destroy(pcInput.gameObject);
        }
        // The wait is tied to this object's lifetime, so it stops quietly if the canvas is destroyed
        // first (the lobby's, which has no game state).
        if (await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy()).SuppressCancellationThrow())
            return;
        
        // A match that is already running (a rejoined one) is handled here, so the controls are shown directly.
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
        
        // Without forcing, this canvas is always destroyed once the game state is available.
        if(!forceMobileControl)
            Destroy(this.gameObject);
    }
    
    protected void ResyncData()
    {
        canvasGroupMobile.blocksRaycasts = true;
        canvasGroupMobile.alpha = 1;
    }

    protected virtual void EnableWhenStart(EventBeginTimerStartGame callback)
    {
        canvasGroupMobile.blocksRaycasts = true;
        canvasGroupMobile.alpha = 1;
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// Reset runs in the editor only, when the component is added or reset.
    /// </summary>
    void Reset()
    {
        canvasGroupMobile = GetComponent<CanvasGroup>();
    }
}
