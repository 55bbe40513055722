using FishNet.Broadcast;

/// <summary>The lobby authenticator's answer: who the token belongs to.</summary>
public struct AuthenRes : IBroadcast
{
    public string userId;
    public string userName;
}
