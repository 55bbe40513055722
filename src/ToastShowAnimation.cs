/*
 * A transition whose Play starts the toast sequence and returns at once without waiting for it to
 * finish. Setup does nothing.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Shared;
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;

public class ToastShowAnimation : TransitionAnimationBehaviour
{
    [SerializeField] private AnimationSequencerController animationShowToast;

    public override UniTask Play()
    {
        animationShowToast.Play();
        return UniTask.CompletedTask;
    }

    public override void Setup() { }
}
