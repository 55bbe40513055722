/*
 * A request body that carries a single refresh token string.
 */
using System;

namespace Quarito.ThetaAuthAPI
{
    [Serializable]
    public struct RefreshTokenRequestModel
    {
        public string refreshToken;
    }
}
