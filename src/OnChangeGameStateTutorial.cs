/*
 * Waits for GameStateObserver to exist, then listens for state changes. On entering Loading it
 * marks the tutorial scene step done, waits the configured delay, and shuts down all Quantum
 * runners. It then additively loads the tutorial loading scene and raises the start-tutorial
 * event.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using static TutorialDataModel;

public class OnChangeGameStateTutorial : MonoBehaviour
{
    [SerializeField] private float delaySwitchScene;
    [SerializeField] private TutorialDataAsset tutorialDataAsset;
    [SerializeField] private GameEventVoidSO _startTutGameEvent;
    
    private async void Start()
    {
        await UniTask.WaitUntil(() => GameStateObserver.IsAlive);
        // The await can finish after this component is destroyed, and Unity's overloaded null
        // check stops a dead object from subscribing.
        if (this == null) return;
        GameStateObserver.Instance.OnChangeStateCallback += LoadSceneLoadingGameTutorial;
    }

    private void OnDestroy()
    {
        if (GameStateObserver.IsAlive)
            GameStateObserver.Instance.OnChangeStateCallback -= LoadSceneLoadingGameTutorial;
    }

    private async void LoadSceneLoadingGameTutorial(GameState gameState)
    {
        if (gameState != GameState.Loading) return;
        
        //Complete step
        tutorialDataAsset.OnCompleteStep(TutorialStep.TutorialSceneDone);
        
        // delaySwitchScene is in seconds, so 1.5 becomes a 1500 ms wait.
        await UniTask.Delay((int)(delaySwitchScene * 1000));

        //Load scene tutorial
        QuantumRunner.ShutdownAll(true);
        await AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME_TUTORIAL, LoadSceneMode.Additive, true);
        _startTutGameEvent?.Raise();
    }
}
