/*
 * Remote config shapes: pause time limits for battle, loading, home and service, plus a server
 * region code with NONE at -1.
 */
using System;

namespace Quarito.ThetaRemoteAPI
{
    [Serializable]
    public struct PauseAppConfig
    {
        public int maxTimeBattle;
        public int maxTimePauseLoadingGame;
        public int maxTimePauseHome;
        public int maxTimePauseService;
    }

    [Serializable]
    public enum ServerCustomCode
    {
        NONE = -1,
        US = 0,
        EU = 1,
        ASIA = 2,
    }
}
