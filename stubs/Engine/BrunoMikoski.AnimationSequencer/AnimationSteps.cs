// Stand-in for BrunoMikoski's AnimationSequencer (com.brunomikoski.animationsequencer): the serialized
// steps of a controller (a DOTween step with its actions, a callback step) and DOTweenActionBase, the
// base of the actions the game writes.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace BrunoMikoski.AnimationSequencer
{
    public enum FlowType { Append, Join }

    /// <summary>A step: appended after the steps before it or joined with the previous one, after its delay.</summary>
    [Serializable]
    public abstract class AnimationStepBase
    {
        [SerializeField] protected float delay;
        [SerializeField] protected FlowType flowType;

        public float Delay { get => delay; set => delay = value; }
        public FlowType FlowType { get => flowType; set => flowType = value; }
        public abstract string DisplayName { get; }

        public abstract void AddTweenToSequence(Sequence animationSequence);
        public abstract void ResetToInitialState();

        /// <summary>Adds the step's own sequence to the controller's, by its flow type.</summary>
        protected void AddToSequence(Sequence animationSequence, Sequence stepSequence)
        {
            if (flowType == FlowType.Join) animationSequence.Join(stepSequence);
            else animationSequence.Append(stepSequence);
        }
    }

    /// <summary>A step acting on one target object for a duration.</summary>
    [Serializable]
    public abstract class GameObjectAnimationStep : AnimationStepBase
    {
        [SerializeField] protected GameObject target;
        [SerializeField] protected float duration = 1f;

        public GameObject Target { get => target; set => target = value; }
        public float Duration { get => duration; set => duration = value; }
    }

    /// <summary>Runs its actions' tweens together on the target, each for the step's duration; the step lasts at least that long, also with no action.</summary>
    [Serializable]
    public class DOTweenAnimationStep : GameObjectAnimationStep
    {
        [SerializeField] int loopCount;
        [SerializeField] LoopType loopType = LoopType.Restart;
        [SerializeReference] List<DOTweenActionBase> actions = new List<DOTweenActionBase>();

        public override string DisplayName => "Tween Target";
        public List<DOTweenActionBase> Actions => actions;
        public int LoopCount { get => loopCount; set => loopCount = value; }
        public LoopType LoopType { get => loopType; set => loopType = value; }

        public override void AddTweenToSequence(Sequence animationSequence)
        {
            var sequence = DOTween.Sequence();
            foreach (var action in actions)
            {
                if (action == null) continue;
                var tween = action.GenerateTween(target, duration);
                if (tween == null) continue;
                tween.SetLoops(loopCount, loopType);
                sequence.Join(tween);
            }
            if (sequence.duration < duration) sequence.AppendInterval(duration - sequence.duration);
            sequence.SetDelay(delay);
            AddToSequence(animationSequence, sequence);
        }

        public override void ResetToInitialState()
        {
            for (int i = actions.Count - 1; i >= 0; i--)
                actions[i]?.ResetToInitialState();
        }
    }

    /// <summary>Invokes its UnityEvent when the sequence reaches it.</summary>
    [Serializable]
    public class CallbackAnimationStep : AnimationStepBase
    {
        [SerializeField] UnityEvent callback = new UnityEvent();

        public override string DisplayName => "Invoke Callback";
        public UnityEvent Callback => callback;

        public override void AddTweenToSequence(Sequence animationSequence)
        {
            var sequence = DOTween.Sequence();
            sequence.SetDelay(delay);
            sequence.AppendCallback(() => callback.Invoke());
            AddToSequence(animationSequence, sequence);
        }

        public override void ResetToInitialState() { }
    }

    /// <summary>An action of a DOTween step: builds one tweener on the step's target.</summary>
    [Serializable]
    public abstract class DOTweenActionBase
    {
        public enum AnimationDirection { To, From }

        [SerializeField] protected AnimationDirection direction;
        [SerializeField] protected Ease ease = Ease.InOutCirc;
        [SerializeField] protected bool isRelative;

        public abstract string DisplayName { get; }
        public abstract Type TargetComponentType { get; }
        public AnimationDirection Direction { get => direction; set => direction = value; }

        /// <summary>The action's tween with its ease, played From when so directed; null when the target does not fit.</summary>
        public Tweener GenerateTween(GameObject target, float duration)
        {
            var tween = GenerateTween_Internal(target, duration);
            if (tween == null) return null;
            if (direction == AnimationDirection.From) tween.From(isRelative);
            tween.SetEase(ease);
            return tween;
        }

        protected abstract Tweener GenerateTween_Internal(GameObject target, float duration);
        public abstract void ResetToInitialState();
        public virtual void ResetCache(GameObject target) { }
    }
}
