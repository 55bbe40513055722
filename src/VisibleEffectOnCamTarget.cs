/*
 * Shows an effect object only when its entity was spawned by the camera's current target, and
 * hides it when the entity's view is destroyed. Listeners attach in Awake and detach in OnDestroy.
 * In the editor, OnValidate fills a missing entity view from the same object.
 */
using Quantum;
using UnityEngine;
using UnityEngine.Serialization;

public class VisibleEffectOnCamTarget : MonoBehaviour
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private GameObject _effect;
        
    void Awake()
    {
        entityView.OnEntityInstantiated.AddListener(OnEntityInstantiated);
        entityView.OnEntityDestroyed.AddListener(OnEntityDestroyed);
    }

    void OnEntityInstantiated(QuantumGame game)
    {
        var f = game.Frames.Predicted;
        if (f == null)
            return;
        // Reads the predicted frame, and leaves the effect as it is when the component is absent
        // or no camera target exists.
        if (!f.TryGet(entityView.EntityRef, out EffectOnPlayerComp effectOnPlayerComp) || !entityView ||
            !CameraTargetLocator.GetCurrentTargetForCamera() ||
            effectOnPlayerComp.entitySpawnThisFX != CameraTargetLocator.GetCurrentTargetForCamera().EntityView.EntityRef)
            return;
        _effect.SetActive(true);
    }

    void OnEntityDestroyed(QuantumGame game)
    {
        _effect.SetActive(false);
    }


    private void OnDestroy()
    {
        if (entityView)
        {
            entityView.OnEntityInstantiated.RemoveListener(OnEntityInstantiated);
            entityView.OnEntityDestroyed.RemoveListener(OnEntityDestroyed);
        }
    }

    private void OnValidate()
    {
        if (entityView == null)
            entityView = GetComponent<EntityView>();
    }
}
