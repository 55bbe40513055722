/*
 * Plays an Animation each time the simulation raises a spawn event whose spawner is this object's
 * entity. Reset fills both references from children when the component is added or reset in the
 * editor.
 */
using Quantum;
using UnityEngine;

public class AnimationWhenSpawnEntity : MonoBehaviour
{
    [SerializeField] private EntityView mineEntityView;
    [SerializeField] private Animation animationWhenSpawnEntity;

    private void Awake() {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventOnSpawnEntity>(this, HandleEventSpawnEntity);
    }

    private void HandleEventSpawnEntity(EventOnSpawnEntity eventData) {
        if (eventData.spawner != this.mineEntityView.EntityRef) return;
        animationWhenSpawnEntity.Play();
    }

    private void Reset() {
        mineEntityView = GetComponentInChildren<EntityView>();
        animationWhenSpawnEntity = GetComponentInChildren<Animation>();
    }
}
