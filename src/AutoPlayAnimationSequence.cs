/*
 * Starts the assigned animation sequence automatically when this component's Start runs.
 */
using BrunoMikoski.AnimationSequencer;
using UnityEngine;

public class AutoPlayAnimationSequence : MonoBehaviour
{
    [SerializeField] AnimationSequencerController animationSequence;

    [SerializeField] GameObject reward1Switch;
    [SerializeField] GameObject reward2Switch;

    void Start()
    {
        animationSequence.Play();
    }
}
