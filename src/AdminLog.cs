using UnityEngine;

/// <summary>
/// Log of the admin tools; it reaches the admin panel through the Unity console.
/// </summary>
public static class AdminLog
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
