/*
 * Holds this build's backend service addresses and an admin access token as a Unity asset.
 * QuaritoUnityHttp sends the token as a bearer header on requests made with AuthType.ADMIN.
 */
using UnityEngine;

namespace Quarito.BuildSettings
{
    /// <summary>
    /// Where the backend's services are, for this build; an asset the HTTP client holds.
    /// </summary>
    [CreateAssetMenu(fileName = "HttpSettings", menuName = "Configs/HttpSettings")]
    public class HttpSettings : ScriptableObject
    {
        public string ThetanRivalsServiceURL;
        public string DataServiceURL;
        public string LeaderBoardServiceURL;
        public string RemoteServiceURL;
        public string AuthServiceURL;
        public string AnalyticServiceURL;
        public string WebSocketURL;
        public string IpLobby;
        public int FindMatchVersion;

        [SerializeField] private string adminAccessToken;

        public string AdminAccessToken => adminAccessToken;

        /// <summary>
        /// Later admin requests send the new value, and an empty token sends no Authorization
        /// header at all.
        /// </summary>
        public void UpdateAdminAccessToken(string token)
        {
            adminAccessToken = token;
        }
    }
}
