using System;
using BrunoMikoski.AnimationSequencer;
using UnityEngine;

/// <summary>
/// The match winner's victory animation on the battle-end scene's last phase.
/// </summary>
public class WinnerChickenDinnerAnimation : MonoBehaviour
{
    [SerializeField] private AnimationSequencerController victoryAnimation;

    /// <summary>
    /// Plays the victory animation; onDone runs once it has finished.
    /// </summary>
    public void PlayAnimationVictoryPlayer(Action onDone)
    {
        victoryAnimation.Play(onDone);
    }
}
