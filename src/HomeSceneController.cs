/*
 * Singleton controller of the home scene. On start it plays the home music and pushes the
 * home_menu window, and it can show or hide a set of home objects. On logout or data sync it
 * unloads the home scene once the loading screen background is up, and destroying it stops the
 * music.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityScreenNavigator.Runtime.Core.Screen;

public class HomeSceneController : MonoSingleton<HomeSceneController>
{
    [SerializeField] GameObject[] objsHome;
    [SerializeField] private PlayBGMGameEventSO playHomeBGMEvent;
    [SerializeField] private StopBGMGameEventSO stopHomeBGMEvent;

    [Header("Event")]
    [Space(16)]
    [SerializeField] private GameEventVoidSO _logOutEventSO;
    [SerializeField] private GameEventVoidSO _syncDataEventSO;
    
    protected override void Awake()
    {
        base.Awake();
        _logOutEventSO.RegisterEvent(UnloadSceneHome);
        _syncDataEventSO.RegisterEvent(UnloadSceneHome);
    }

    private void Start()
    {
        playHomeBGMEvent?.Raise(true);
        var screenContainer = ScreenContainer.Find("Main_Container");
        var windowOption = new UnityScreenNavigator.Runtime.Core.Shared.WindowOption("home_menu", true);
        screenContainer.Push(windowOption).Forget();
    }

    public void ShowHome()
    {
        // Making the home scene active first means objects created afterwards are placed in it.
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(Constant.SCENE_HOME));
        
        SetObjsHomeActive(true);
    }

    public void HideHome()
    {
        SetObjsHomeActive(false);
    }

    private void SetObjsHomeActive(bool isActive)
    {
        for (int i = 0; i < objsHome.Length; i++)
        {
            objsHome[i].SetActive(isActive);
        }
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        _logOutEventSO.UnRegisterEvent(UnloadSceneHome);
        _syncDataEventSO.UnRegisterEvent(UnloadSceneHome);
        stopHomeBGMEvent.Raise(true);
    }

    private async void UnloadSceneHome()
    {
        // WaitUntil polls every frame, so unloading starts only after the loading background is
        // shown.
        await UniTask.WaitUntil(LoadingScene.Instance.IsShownBG);
        AddressablesManager.UnloadSceneAsync(Constant.SCENE_HOME).Forget();
    }
}
