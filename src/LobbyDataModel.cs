/*
 * Serializable lobby session state with per-interaction counters indexed by InteractType.
 */
using System;
using UnityEngine;

[Serializable]
public struct LobbyDataModel : ICustomDefaultable<LobbyDataModel>
{
    [Serializable]
    public enum LobbySourceInType
    {
        None,
        Login,
        BattleEnd,
        Disconnect
    }

    [Serializable]
    public enum LobbySourceOutType
    {
        None,
        FindMatch,
        Quit,
        Disconnect
    }

    [Serializable]
    public enum InteractType
    {
        none,
        text,
        voice,
        emoji,
        dance,
        shop,
        battlepass,
        thenion,
        party,
        news,
        dailyquest,
        friend,
        ranking,
    }
    
    public LobbySourceInType lobbySourceIn;
    public LobbySourceOutType lobbySourceOut;
    public int startTimeInLobby;
    public int[] interactCountArr;
    public string roomId;

    /// <summary>
    /// True before defaults are applied, when the counter array is null or empty.
    /// </summary>
    public bool IsEmpty()
    {
        return (this.interactCountArr == null || this.interactCountArr.Length == 0);
    }

    public LobbyDataModel SetDefault()
    {
        lobbySourceIn = LobbySourceInType.Login;
        lobbySourceOut = LobbySourceOutType.None;

        // One slot for each InteractType value, 13 in all, each starting at zero.
        var lengthArr = Enum.GetValues(typeof(InteractType)).Length;
        interactCountArr = new int[lengthArr];
        
        // Returns a copy of the struct with the defaults set.
        return this;
    }
    
    public void ResetInteractCount()
    {
        // Clears the counts in place and keeps the array length.
        for (int i = 0; i < interactCountArr.Length; i++)
        {
            interactCountArr[i] = 0;
        }
    }
}
