/*
 * An animation-sequencer step that moves a RectTransform target in world space from one chosen
 * RectTransform's position to another's. GenerateTween_Internal caches the target and its current
 * position. It then returns an eased 0-to-1 float tween whose updates lerp between two endpoint
 * positions. Those positions are read only when the tween starts, so endpoints moved before then
 * are followed. ResetToInitialState puts the cached target back at the cached position.
 */
using BrunoMikoski.AnimationSequencer;
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class MoveObjecFromtToAnotherObject : DOTweenActionBase
{
    [SerializeField] private RectTransform destinationTransform;
    [SerializeField] private RectTransform fromTransform;

    Vector3 initialPosition;
    private RectTransform cachedRectTransform;

    public override string DisplayName
    {
        get
        {
            if (destinationTransform == null)
            {
                return "MoveObjectFromToAnotherObject";
            }
            return $"Move from to \"{destinationTransform.name}\"";
        }
    }
    public override System.Type TargetComponentType => typeof(RectTransform);

    protected override Tweener GenerateTween_Internal(GameObject target, float duration)
    {
        RectTransform targetTransform = target.transform as RectTransform;
        if (targetTransform == null)
        {
            return null;
        }

        cachedRectTransform = targetTransform;
        initialPosition = targetTransform.position;

        // The closures below capture these locals, and they stay zero until the OnStart callback
        // fills them.
        Vector3 startPosition = Vector3.zero;
        Vector3 endPosition = Vector3.zero;

        return DOVirtual.Float(0, 1, duration, value =>
        {
            // LerpUnclamped lets an ease that overshoots 1, such as back or elastic, carry the
            // target past the destination.
            Vector3 currentPos = Vector3.LerpUnclamped(startPosition, endPosition, value);
            targetTransform.position = currentPos;;

        }).SetEase(ease).OnStart(() =>
        {
            startPosition = fromTransform.position;
            endPosition = destinationTransform.position;
        });
    }

    public override void ResetToInitialState()
    {
        if (cachedRectTransform != null)
        {
            cachedRectTransform.position = initialPosition; // Quay về vị trí ban đầu
        }
    }
    
    public override void ResetCache(GameObject target)
    {
    }
}
