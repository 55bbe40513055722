using System;
using Quarito.Internal;

namespace Quarito.ThetaAuthAPI
{
    /// <summary>
    /// The auth service's calls: the session's tokens and the account's link to an email.
    /// </summary>
    public static class ThetaAuthAPI
    {
        /// <summary>
        /// Trades the refresh token for a new pair; sent without the access token, which may be
        /// expired.
        /// </summary>
        public static void RefreshToken(RefreshTokenRequestModel request, Action<TokenResponseModel> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.AuthServiceURL + "/token/refresh")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.NONE);
        }

        /// <summary>
        /// Asks the server whether the stored access token still signs the player in.
        /// </summary>
        public static void LoginByToken(Action<object> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.AuthServiceURL + "/token/login").Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Mails a verification code to the email; sent without the access token, since a player
        /// who is not signed in asks for one too.
        /// </summary>
        public static void SendCode(string email, Action<object> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.AuthServiceURL + "/code/send")
                .Post(QuaritoRequestBody.From(new { email }));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.NONE);
        }

        public static void LinkAccount(CreateAccountRequestModel request, Action<object> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.AuthServiceURL + "/account/link")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }
    }
}
