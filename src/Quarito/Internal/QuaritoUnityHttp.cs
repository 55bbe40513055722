/*
 * Sends backend requests with UnityWebRequest and hands the answer to the caller's callbacks.
 * MakeAPI starts Send without awaiting it. Send builds the web request from a
 * QuaritoRequestCommon, attaches the JSON body and a bearer token chosen by AuthType, and awaits
 * the answer. It then deserializes a successful answer into T, or passes ToError's result to
 * onError. Settings exposes the same HttpSettings asset to other code through the singleton
 * instance.
 */
using System;
using System.Text;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using Quarito.BuildSettings;
using UnityEngine;
using UnityEngine.Networking;

namespace Quarito.Internal
{
    /// <summary>
    /// The HTTP client of the backend calls: sends a request with the player's or the admin's token,
    /// parses a 2xx answer into the caller's model and turns anything else into a
    /// QuaritoResponseError.
    /// </summary>
    [CreateAssetMenu(fileName = "QuaritoUnityHttp", menuName = "Configs/QuaritoUnityHttp")]
    public class QuaritoUnityHttp : SingletonSO<QuaritoUnityHttp>
    {
        /// <summary>
        /// A request still unanswered after this many seconds ends without success, and ToError
        /// reports it as a network error.
        /// </summary>
        private const int TIMEOUT_SECONDS = 30;

        [SerializeField] private HttpSettings settings;
        [SerializeField] private AccessTokenDataAsset accessTokenDataAsset;

        public static HttpSettings Settings => Instance.settings;

        public static string VersionStr => Application.version;

        public HttpSettings GetSetting()
        {
            return settings;
        }

        /// <summary>
        /// Exactly one of the callbacks runs, on the main thread, once the answer is in.
        /// </summary>
        public void MakeAPI<T>(QuaritoRequestCommon request, Action<T> onSuccess, Action<QuaritoResponseError> onError,
            AuthType authType = AuthType.TOKEN)
        {
            Send(request, onSuccess, onError, authType).Forget();
        }

        private async UniTaskVoid Send<T>(QuaritoRequestCommon request, Action<T> onSuccess, Action<QuaritoResponseError> onError,
            AuthType authType)
        {
            // The using declaration disposes the request and its handlers when Send returns, which
            // happens after the callback has run.
            using var webRequest = new UnityWebRequest(request.FullUrl(), request.Method.ToString())
            {
                downloadHandler = new DownloadHandlerBuffer(),
                timeout = TIMEOUT_SECONDS
            };
            if (request.Body != null)
            {
                webRequest.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(request.Body.Json)) { contentType = "application/json" };
            }
            // ADMIN takes the token from HttpSettings and TOKEN takes the player's stored token.
            // Any other AuthType sends none, and an empty token also leaves the header out.
            var token = authType == AuthType.ADMIN ? settings.AdminAccessToken
                : authType == AuthType.TOKEN ? accessTokenDataAsset.GetAccessToken() : null;
            if (!string.IsNullOrEmpty(token))
            {
                webRequest.SetRequestHeader("Authorization", "Bearer " + token);
            }

            await webRequest.SendWebRequest().ToUniTask();

            if (webRequest.result == UnityWebRequest.Result.Success)
            {
                T result;
                try
                {
                    // A body that is not valid JSON for T calls onError with CantParseError and
                    // the parser's message, so onSuccess is not called.
                    result = JsonConvert.DeserializeObject<T>(webRequest.downloadHandler.text);
                }
                catch (JsonException e)
                {
                    onError?.Invoke(new QuaritoResponseError((int)WSErrorCode.CantParseError, e.Message));
                    return;
                }
                onSuccess?.Invoke(result);
                return;
            }

            onError?.Invoke(ToError(webRequest));
        }

        /// <summary>
        /// A request that got no answer is a network error; an answer's body carries its code and
        /// message.
        /// </summary>
        private static QuaritoResponseError ToError(UnityWebRequest webRequest)
        {
            // Any failure other than an HTTP error status is treated as a network error carrying
            // Unity's error text.
            if (webRequest.result != UnityWebRequest.Result.ProtocolError)
            {
                return new QuaritoResponseError((int)WSErrorCode.UnityHttpRequestNetworkError, webRequest.error);
            }
            try
            {
                var error = JsonConvert.DeserializeObject<ErrorBody>(webRequest.downloadHandler.text);
                // A body with code 0, a null parse or text that is not JSON falls through to the
                // generic Error with Unity's error text.
                if (error != null && error.code != 0)
                {
                    return new QuaritoResponseError(error.code, error.message);
                }
            }
            catch (JsonException)
            {
            }
            return new QuaritoResponseError((int)WSErrorCode.Error, webRequest.error);
        }

        /// <summary>
        /// The field names match the error body's JSON keys, which Newtonsoft matches
        /// case-insensitively by default.
        /// </summary>
        [Serializable]
        private class ErrorBody
        {
            public int code;
            public string message;
        }
    }
}
