using System;

namespace Quarito.ThetaAuthAPI
{
    /// <summary>
    /// The signed-in player's token pair, as the auth service hands it out.
    /// </summary>
    [Serializable]
    public struct TokenResponseModel : ICustomDefaultable<TokenResponseModel>
    {
        public string accessToken;
        public string refreshToken;

        /// <summary>
        /// Without an access token nobody is signed in, whatever the refresh token holds.
        /// </summary>
        public bool IsEmpty() => string.IsNullOrEmpty(accessToken);

        public TokenResponseModel SetDefault()
        {
            accessToken = string.Empty;
            refreshToken = string.Empty;
            return this;
        }
    }
}
