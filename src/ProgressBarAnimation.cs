/*
 * Animates a Slider from a start value to an end value over a serialized duration, after a delay.
 * It updates an optional "value/max" text on every step. When done, it fires the passed callback
 * and then the serialized UnityEvent.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ProgressBarAnimation : MonoBehaviour
{
    const string PROGRESS_FORMAT_STRING = "{0}/{1}";

    [SerializeField] private Slider target;
    [SerializeField] private float duration;
    [SerializeField] private float delay;
    [SerializeField] private UnityEvent onDone;

    [SerializeField] private TextMeshProUGUI txtProgressValue;
    private Tweener currentTweenAnimation;

    public void Play(float startValue, float endValue, float maxValue, Action OnDone)
    {
        // A tween still running is completed first, so its callbacks fire and the bar jumps to its
        // old end value before the new run starts.
        if (currentTweenAnimation != null && !currentTweenAnimation.IsComplete())
        {
            currentTweenAnimation.Complete();
        }

        if (target == null) return;

        target.maxValue = maxValue;
        target.value = startValue;

        currentTweenAnimation = DOVirtual.Float(startValue, endValue, duration, value =>
        {
            SetValueProgressBar(value, maxValue);
        }).SetDelay(delay).OnComplete(() =>
        {
            OnDone?.Invoke();
            onDone?.Invoke();
        });
        currentTweenAnimation.Play();
    }

    public void SetValueProgressBar(float value, float maxValue)
    {
        target.maxValue = maxValue;
        target.value = value;

        if (txtProgressValue)
        {
            // Values are truncated rather than rounded, so 7.9 of 10 shows as "7/10".
            txtProgressValue.text = String.Format(PROGRESS_FORMAT_STRING, (int)value, (int)maxValue);
        }
    }
}
