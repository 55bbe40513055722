/*
 * An animation-sequencer step that scales a RectTransform target's width and height by scaleX and
 * scaleY relative to its current size. GenerateTween_Internal caches the target and its size and
 * applies a starting size that depends on direction. It then returns an eased 0-to-1 tween that
 * multiplies the cached size by factors lerped from 1 to each scale. ResetToInitialState writes
 * the cached size back.
 */
using UnityEngine;
using DG.Tweening;
using BrunoMikoski.AnimationSequencer;

public class SetSizeRectTranform : DOTweenActionBase
{
    [SerializeField] float scaleX;
    [SerializeField] float scaleY;
    RectTransform _cacheTarget;
    Vector2 _cacheSize;

    public override string DisplayName
    {
        get
        {
            return "Set Size RectTranform";
        }
    }

    public override System.Type TargetComponentType { get { return typeof(RectTransform); } }

    public override void ResetCache(GameObject target)
    {

    }

    public override void ResetToInitialState()
    {
        _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _cacheSize.x);
        _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _cacheSize.y);
    }


    protected override Tweener GenerateTween_Internal(GameObject target, float duration)
    {
        _cacheTarget = target.transform as RectTransform;
        _cacheSize = _cacheTarget.rect.size;
        if (direction == AnimationDirection.To)
        {
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _cacheSize.x);
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _cacheSize.y);
        }
        else
        {
            // When direction is not To, the target jumps to its scaled size at creation; for
            // example, 100x40 with scales 2 and 0.5 becomes 200x20.
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _cacheSize.x * scaleX);
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _cacheSize.y * scaleY);
        }

        return DOVirtual.Float(0, 1, duration, (float value) =>
        {
            // At value 0 the factor is 1, and at value 1 it is scaleX, so the width in the example
            // runs from 100 to 200.
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _cacheSize.x * Mathf.LerpUnclamped(1f, scaleX, value));
            _cacheTarget.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _cacheSize.y * Mathf.LerpUnclamped(1f, scaleY, value));
        }).SetEase(ease);
    }

}
