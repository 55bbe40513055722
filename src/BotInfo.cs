using System;

/// <summary>
/// A bot of the tutorial battles: its name, hero skin and level, and the cosmetic in each slot (-1
/// when empty).
/// </summary>
[Serializable]
public struct BotInfo
{
    public string userName;
    public int skinId;
    public int heroLevel;
    public int dance;
    public int backBling;
    public int flyCraft;
    public int footPrint;
    public int glow;
}
