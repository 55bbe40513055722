/*
 * Waits a configurable number of milliseconds, 2500 by default, then raises the event that forces
 * the change to the loading scene.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;


public class HomeCharacterBehavior : MonoBehaviour
{
    [Header("Match found behavior")]
    [SerializeField]
    GameEventVoidSO _forceChangeSceneToLoadingGameEvent;

    [SerializeField]
    int _delayToChangeSceneInMillisecond = 2500;

    public async void ForceChangeScene()
    {
        await UniTask.Delay(_delayToChangeSceneInMillisecond);
        _forceChangeSceneToLoadingGameEvent.Raise();
    }
}
