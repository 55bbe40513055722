// Stand-in for the Adjust SDK (com.adjust.sdk), an attribution service that is not rebuilt: the Adjust
// component and AdjustConfig with the members the game calls. The SDK's enums are in src
// (src/com/adjust/sdk/Adjust.cs), so this file is compiled with the game (src/Game.csproj).
using UnityEngine;

namespace com.adjust.sdk
{
    /// <summary>The SDK's scene component: its inspector settings; start hands a config to the service.</summary>
    public class Adjust : MonoBehaviour
    {
        public string appToken;
        public AdjustEnvironment environment;
        public AdjustLogLevel logLevel = AdjustLogLevel.Info;
        public bool sendInBackground;
        public bool eventBuffering;
        public bool launchDeferredDeeplink = true;

        /// <summary>There is no attribution service here: the start is only logged.</summary>
        public static void start(AdjustConfig config)
        {
            Debug.Log($"Adjust (stand-in) started: {config.environment}, log level {config.logLevel}");
        }
    }

    public class AdjustConfig
    {
        public readonly string appToken;
        public readonly AdjustEnvironment environment;
        public AdjustLogLevel logLevel;
        public bool sendInBackground;
        public bool eventBufferingEnabled;
        public bool launchDeferredDeeplink;

        public AdjustConfig(string appToken, AdjustEnvironment environment, bool allowSuppressLogLevel)
        {
            this.appToken = appToken;
            this.environment = environment;
        }

        public void setLogLevel(AdjustLogLevel level) => logLevel = level;
        public void setSendInBackground(bool value) => sendInBackground = value;
        public void setEventBufferingEnabled(bool value) => eventBufferingEnabled = value;
        public void setLaunchDeferredDeeplink(bool value) => launchDeferredDeeplink = value;
    }
}
