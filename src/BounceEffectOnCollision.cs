/*
 * Plays a bounce animation when the simulation reports a collision on the linked mine entity.
 * Start subscribes first, then waits for a verified frame and for the entity to exist before
 * storing its reference, so the default check drops any earlier events.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class BounceEffectOnCollision : MonoBehaviour
{
    [SerializeField] private Animation bounceAnimation;
    [SerializeField] private EntityView mineEntityView;
    private EntityRef mineEntityRef;

    private async void Start()
    {
        QuantumEvent.SubscribeManual<EventOnCollisionEnter>(this, HandleEventOnCollisionEnter);
        await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame != null);
        var f = QuantumGameUpdater.verifyFrame;
        await UniTask.WaitUntil(() => f.Exists(mineEntityView.EntityRef));
        mineEntityRef = mineEntityView.EntityRef;
    }

    private void HandleEventOnCollisionEnter(EventOnCollisionEnter eventData)
    {
        if (mineEntityRef == default || mineEntityRef != eventData.eventInfo.Entity)
            return;
        bounceAnimation.Play();
    }

    private void OnDestroy()
    {
        mineEntityRef = default;
    }
    
}
