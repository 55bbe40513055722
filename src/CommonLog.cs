using UnityEngine;

/// <summary>
/// The game's log: messages and errors go to the Unity console.
/// </summary>
public static class CommonLog
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
