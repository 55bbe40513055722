/*
 * Keeps a mesh renderer's visibility in step with whether its Quantum static collider is enabled.
 * Start subscribes to the enable and disable events, then waits for a verified frame and copies
 * the collider's current state, so both later events and the state at join are covered. OnDestroy
 * removes both subscriptions.
 */
using Quantum;
using Cysharp.Threading.Tasks;

using UnityEngine;

public class StaticColliderObserver : MonoBehaviour
{
    [SerializeField]
    private StaticColliderId staticColliderComp;
    [SerializeField]
    private MeshRenderer meshRenderer;
    
    /// <summary>
    /// The editor Reset takes both references from this same object.
    /// </summary>
    private void Reset()
    {
        staticColliderComp = transform.GetComponent<StaticColliderId>();
        meshRenderer = transform.GetComponent<MeshRenderer>();
    }

    private async void Start()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this, new DispatchableHandler<EventOnStaticColliderEnable>(TurnOnMeshRenderer));
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe(this, new DispatchableHandler<EventOnStaticColliderDisable>(TurnOffMeshRenderer));
        // Polls until a runner, a session and a verified frame all exist, since the initial state
        // is read from the verified frame.
        await UniTask.WaitUntil(() => QuantumRunner.Default != null
                                      && QuantumRunner.Default.Session != null
                                      && QuantumRunner.Default.Session.FrameVerified != null);
        Frame frame = QuantumRunner.Default.Game.Frames.Verified;
        var enable = frame.Physics3D.IsStaticColliderEnabled(staticColliderComp.staticColliderId);
        meshRenderer.enabled = enable;
    }
    
    private void OnDestroy()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.UnsubscribeListener<EventOnStaticColliderEnable>(this);
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.UnsubscribeListener<EventOnStaticColliderDisable>(this);
    }
    
    void TurnOnMeshRenderer(EventOnStaticColliderEnable eventData)
    {
        // Events arrive for every collider, so each observer acts only on its own id.
        if (staticColliderComp.staticColliderId == eventData.staticColliderId)
            meshRenderer.enabled = true;
    }
    
    void TurnOffMeshRenderer(EventOnStaticColliderDisable eventData)
    {
        if(staticColliderComp.staticColliderId == eventData.staticColliderId)
            meshRenderer.enabled = false;
    }
}
