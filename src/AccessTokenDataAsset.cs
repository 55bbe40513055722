/*
 * Holds the access and refresh token pair as locally saved server data and decides what to do with
 * it whenever a load is triggered. CallServerToLoadData clears an empty token, refreshes a token
 * the expiry check flags, and otherwise asks the server to log in by token. A TokenExpired answer
 * from that login falls back to a refresh. A network error during refresh keeps the tokens and
 * reports failure. Any other failure replaces the model with a default instance and still reports
 * a successful load with an empty token.
 */
using System;
using FishNet.Quarito.JWT;
using Quarito.ThetaAuthAPI;
using UnityEngine;
using Quarito;

[CreateAssetMenu (fileName = "AccessTokenData", menuName = "Data/AccessTokenData")]
public class AccessTokenDataAsset : CachedServerData<TokenResponseModel>
{
    /// <summary>
    /// Passed to JsonWebToken.IsTokenExpire as a margin in seconds, so refreshing can start before
    /// the token actually runs out.
    /// </summary>
    private const int REFRESH_TOKEN_WHEN_REMAINING = 86400; // 60 * 60 * 24 sec ~= 1 day
    public Action<WSErrorCode> OnLoadTokenDataFail;
    private WSErrorCode _lastFailErrorCode;

    public bool IsTokenStringValid ()
    {
        return string.IsNullOrEmpty (GetAccessToken()) == false;
    }

    public string GetAccessToken ()
    {
        // Returns "" rather than null so IsTokenStringValid and callers can test with
        // string.IsNullOrEmpty.
        if (dataModel.accessToken != null)
            return dataModel.accessToken;
        return "";
    }

    public string GetRefreshToken ()
    {
        if (dataModel.refreshToken != null)
            return dataModel.refreshToken;
        return "";
    }

    public void SetAccessToken (TokenResponseModel data)
    {
        // Replaces the whole model, refresh token included, and persists it at once.
        dataModel = data;
        SaveDataLocal ();
    }

    protected override void CallServerToLoadData ()
    {
        if (IsTokenStringValid() == false)
        {
            OnCheckTokenIsInvalid();
            return;
        }

        if (JsonWebToken.IsTokenExpire (dataModel.accessToken, REFRESH_TOKEN_WHEN_REMAINING))
            RefreshToken ();
        else
            CheckIsTokenValidOnServer ();
    }

    private void RefreshToken ()
    {
        var refreshRequestModel = new RefreshTokenRequestModel
        {
            refreshToken = dataModel.refreshToken
        };
        ThetaAuthAPI.RefreshToken (refreshRequestModel, result =>
            {
                SetAccessToken (result);
                OnLoadServerDataSuccess ();
            },
            error =>
            {
                // Only a network error keeps the stored tokens; any other refresh error discards
                // them through OnCheckTokenIsInvalid.
                if ((error.Code == (int)(WSErrorCode.UnityHttpRequestNetworkError)))
                {
                    ServerDataLoader.LoadDataServerFail((WSErrorCode)error.Code);
                    OnLoadTokenDataFail?.Invoke(((WSErrorCode)error.Code));
                }
                else
                {
                    OnCheckTokenIsInvalid();
                }
            });
    }

    private void CheckIsTokenValidOnServer ()
    {
        ThetaAuthAPI.LoginByToken(result =>
        {
            OnLoadServerDataSuccess ();
        },
        error =>
        {
            if (error.Code == (int)WSErrorCode.TokenExpired)
                RefreshToken ();
            else
            {
                OnCheckTokenIsInvalid();
            }
        });
    }

    private void OnCheckTokenIsInvalid ()
    {
        SetAccessToken(DataCreatorUtils.CreateDefaultInstance<TokenResponseModel>());
        SaveDataLocal();
        // Reports success so the load sequence goes on, with an empty token that
        // IsTokenStringValid reports as invalid.
        OnLoadServerDataSuccess();
    }

    public override void ProccessWhenOutOfRetry()
    {
    }
}
