/*
 * Defines two serializable configuration structs that implement ICustomDefaultable: server
 * connection settings that can be filled with defaults, and a remote-config response of feature
 * flags. IsEmpty returns false in both structs, so neither ever reports itself empty.
 */
using UnityEngine;

namespace Quarito.ThetaRemoteAPI
{
    [System.Serializable]
    public struct ServerCustomInfo : ICustomDefaultable<ServerCustomInfo>
    {
        public ServerCustomCode code;
        public string ip;
        public int port;

        public string ipMatching;
        public bool isFindMatchGrpc;
        public string ipLeaderboard;
        public bool isNewFlowConnectMatch;
        public string ipMatchVerify;
        /// <summary>
        /// Always false, so even a zero-initialized struct counts as holding data.
        /// </summary>
        public bool IsEmpty()
        {
            return false;
        }

        /// <summary>
        /// Overwrites every field on the variable it is called on, then returns a copy of the
        /// filled struct, so callers can use either one.
        /// </summary>
        public ServerCustomInfo SetDefault()
        {
            code = ServerCustomCode.NONE;
            ip = "ip"; port = 28101;
            ipMatching = string.Empty;
            isFindMatchGrpc = true;
            ipLeaderboard = string.Empty;
            isNewFlowConnectMatch = false;
            ipMatchVerify = string.Empty;
            return this;
        }
    }

    [System.Serializable]
    public struct RemoteDataResponse : ICustomDefaultable<RemoteDataResponse>
    {
        public PauseAppConfig pauseApp;
        public bool isLoadHomeWithoutLobby;
        public bool isDownloadAssetSoon;
        public bool isKeepConnectWS;
        public bool isForceReloadWhenLoadingEx;

        public bool IsEmpty()
        {
            return false;
        }

        /// <summary>
        /// Changes nothing, so a fresh instance keeps false flags and the default pauseApp value.
        /// </summary>
        public RemoteDataResponse SetDefault()
        {
            return this;
        }
    }
}
