using FishNet.Broadcast;

/// <summary>The lobby authenticator's request: the player's access token.</summary>
public struct AuthenReq : IBroadcast
{
    public string accessToken;
}
