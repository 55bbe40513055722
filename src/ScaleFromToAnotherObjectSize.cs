/*
 * An animation-sequencer step that tweens one dimension of a RectTransform target, picked by axis,
 * from the width or height of one RectTransform to that of another. GenerateTween_Internal caches
 * the target's rect size and the axis. It reads both endpoint sizes at once and returns a float
 * tween that writes each value through SetSizeWithCurrentAnchors. ResetToInitialState restores the
 * cached size along one axis, so it has effect only after a tween was generated.
 */
using UnityEngine;
using DG.Tweening;
using BrunoMikoski.AnimationSequencer;
public class ScaleFromToAnotherObjectSize : DOTweenActionBase
{
    [SerializeField] RectTransform.Axis axis;
    [SerializeField] RectTransform toObjTransform;
    [SerializeField] RectTransform fromObjTransform;

    RectTransform _cacheTarget;

    RectTransform.Axis _cacheScaleType;
    Vector2 _cacheSize;

    public override string DisplayName
    {
        get
        {
            return "Scale From To Another Object Rect Size";
        }
    }

    public override System.Type TargetComponentType { get { return typeof(RectTransform); } }

    public override void ResetCache(GameObject target)
    {

    }

    public override void ResetToInitialState()
    {
        // Unity's bool check also treats a destroyed target as missing.
        if (!_cacheTarget)
        {
            return;
        }
        switch (axis)
        {
            case RectTransform.Axis.Horizontal:
                _cacheTarget.SetSizeWithCurrentAnchors(_cacheScaleType, _cacheSize.x);
                break;
            case RectTransform.Axis.Vertical:
                _cacheTarget.SetSizeWithCurrentAnchors(_cacheScaleType, _cacheSize.y);
                break;
            default:
                break;
        }
    }


    protected override Tweener GenerateTween_Internal(GameObject target, float duration)
    {
        RectTransform rectTarget = target.transform as RectTransform;

        if (!rectTarget)
        {
            return null;
        }

        _cacheTarget = rectTarget;
        // This is the size before tweening; for example, a 200x50 target on Horizontal is restored
        // to width 200.
        _cacheSize = rectTarget.rect.size;
        _cacheScaleType = axis;
        float startSize = 0;
        float endSize = 0;

        switch (axis)
        {
            case RectTransform.Axis.Horizontal:
                // Endpoint sizes are sampled once here, so later changes to either object are not
                // followed.
                startSize = fromObjTransform.rect.width;
                endSize = toObjTransform.rect.width;
                break;
            case RectTransform.Axis.Vertical:
                startSize = fromObjTransform.rect.height;
                endSize = toObjTransform.rect.height;
                break;
            default:
                break;

        }

        // No SetEase is applied, so this tween keeps DOTween's default easing.
        return
            DOVirtual.Float(startSize, endSize, duration, (float updateValue) =>
            {
                rectTarget.SetSizeWithCurrentAnchors(axis, updateValue);
            });

    }

}
