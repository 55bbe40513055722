/*
 * Runs a serialized animation sequencer as a screen-navigator transition: Setup fires the
 * sequence's start event, and Play starts it and waits until the playing sequence completes.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Shared;
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;

public class AnimationSequencerTransition : TransitionAnimationBehaviour
{
    [SerializeField] private AnimationSequencerController _animSequence;
    public override async UniTask Play()
    {
        _animSequence.Play();
        await _animSequence.PlayingSequence.AwaitForComplete();
    }

    public override void Setup()
    {
        _animSequence.TriggerOnStartEvent();
    }
}
