using UnityEngine;
using com.adjust.sdk;
using UnityEngine.SceneManagement;

#if ENABLE_ADJUST_CORE
public class AdjustAnalytics : MonoSingleton<AdjustAnalytics>
{
    public AdjustConfigInfo adjustConfigInfo;
    public string appToken;

    public com.adjust.sdk.Adjust adjustMainCore;
    protected override void Awake()
    {
        base.Awake();
        InitAdjust();
    }
    void Start()
    { }
    private void InitAdjust()
    {
        if (adjustMainCore == null)
        {
            Debug.LogError("Adjust object missing");
            return;
        }
        adjustMainCore.appToken = appToken;
        adjustMainCore.environment = com.adjust.sdk.AdjustEnvironment.Sandbox;
        AdjustConfig adjustConfig = new AdjustConfig(
            adjustMainCore.appToken,
            adjustMainCore.environment,
            adjustMainCore.logLevel == com.adjust.sdk.AdjustLogLevel.Suppress);
        adjustConfig.setLogLevel(adjustMainCore.logLevel);
        adjustConfig.setSendInBackground(adjustMainCore.sendInBackground);
        adjustConfig.setEventBufferingEnabled(adjustMainCore.eventBuffering);
        adjustConfig.setLaunchDeferredDeeplink(adjustMainCore.launchDeferredDeeplink);

        Debug.LogError($"Start init Adjust: {adjustMainCore.environment}");
        com.adjust.sdk.Adjust.start(adjustConfig);
    }
}
#endif
