/*
 * Invokes the setup event at start, waits until the end of that frame, then marks setup as done.
 * PlayAnim waits on that flag before playing the start animation, so an early call is deferred
 * rather than lost.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

public class LoadingGameAnimController : MonoBehaviour
{
    [SerializeField] private UnityEvent _setupAtStart;
    [SerializeField] private BrunoMikoski.AnimationSequencer.AnimationSequencerController _startAnim;
    private bool _isDoneSetup = false;

    private async void Start()
    {
        CommonLog.Log($"LoadingGameAnimController start");
        _setupAtStart?.Invoke();
        await  UniTask.WaitForEndOfFrame(this);
        _isDoneSetup = true;
    }

    public async void PlayAnim()
    {
        await UniTask.WaitUntil(() => _isDoneSetup);
        _startAnim.Play();
    }
}
