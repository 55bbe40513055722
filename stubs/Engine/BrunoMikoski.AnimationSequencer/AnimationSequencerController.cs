// Stand-in for BrunoMikoski's AnimationSequencer (com.brunomikoski.animationsequencer): the controller that
// builds a DOTween Sequence from its serialized steps and plays it, with its start and finish events.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace BrunoMikoski.AnimationSequencer
{
    [DisallowMultipleComponent]
    public class AnimationSequencerController : MonoBehaviour
    {
        [SerializeReference] List<AnimationStepBase> animationSteps = new List<AnimationStepBase>();
        [SerializeField] bool timeScaleIndependent = false;
        [SerializeField] float playbackSpeed = 1f;
        [SerializeField] int loops = 0;
        [SerializeField] LoopType loopType = LoopType.Restart;
        [SerializeField] bool autoKill = true;
        [SerializeField] UnityEvent onStartEvent = new UnityEvent();
        [SerializeField] UnityEvent onFinishedEvent = new UnityEvent();

        Sequence playingSequence;
        Action playCallback;

        /// <summary>The steps, in order; the host fills them as the prefab would have.</summary>
        public List<AnimationStepBase> AnimationSteps => animationSteps;
        public UnityEvent OnStartEvent { get => onStartEvent; protected set => onStartEvent = value; }
        public UnityEvent OnFinishedEvent { get => onFinishedEvent; protected set => onFinishedEvent = value; }

        /// <summary>The sequence of the last Play (null before the first).</summary>
        public Sequence PlayingSequence => playingSequence;
        public bool IsPlaying => playingSequence != null && playingSequence.IsActive() && playingSequence.IsPlaying();

        protected virtual void OnDestroy() => ClearPlayingSequence();

        /// <summary>Kills the sequence playing, builds a new one from the steps and plays it; onCompleteCallback runs after OnFinishedEvent.</summary>
        public virtual void Play(Action onCompleteCallback = null)
        {
            ClearPlayingSequence();
            playCallback = onCompleteCallback;
            playingSequence = GenerateSequence();
            playingSequence.Play();
        }

        /// <summary>The steps as one sequence, bookended by the start and finish events.</summary>
        public virtual Sequence GenerateSequence()
        {
            var sequence = DOTween.Sequence();
            sequence.AppendCallback(() => onStartEvent.Invoke());
            foreach (var step in animationSteps)
                step?.AddTweenToSequence(sequence);
            sequence.SetTarget(this);
            sequence.SetAutoKill(autoKill);
            sequence.SetUpdate(timeScaleIndependent);
            sequence.AppendCallback(Finished);
            sequence.SetLoops(loops, loopType);
            sequence.timeScale = playbackSpeed;
            return sequence;
        }

        void Finished()
        {
            onFinishedEvent.Invoke();
            playCallback?.Invoke();
        }

        public void Pause() => playingSequence?.Pause();

        public void Kill(bool complete = false)
        {
            if (playingSequence.IsActive()) playingSequence.Kill(complete);
        }

        /// <summary>Puts every step's targets back as they were before their tweens were built, last step first.</summary>
        public virtual void ResetToInitialState()
        {
            for (int i = animationSteps.Count - 1; i >= 0; i--)
                animationSteps[i]?.ResetToInitialState();
        }

        public void TriggerOnStartEvent() => onStartEvent.Invoke();

        void ClearPlayingSequence()
        {
            DOTween.Kill(this);
            if (playingSequence.IsActive()) playingSequence.Kill();
            playingSequence = null;
            playCallback = null;
        }
    }
}
