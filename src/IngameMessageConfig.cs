/*
 * Asset holding a single message string, which Message returns for the display controllers.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IngameMessageConfig", menuName = "Configs/Tutorial/IngameMessage")]
public class IngameMessageConfig : ScriptableObject
{
    [SerializeField] string message;

    public string Message()
    {
        return message;
    }
}
