using System;

/// <summary>
/// What a lobby character tells the others about its player.
/// </summary>
[Serializable]
public struct UserInfo
{
    public string UserName;
}
