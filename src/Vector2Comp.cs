using UnityEngine;

/// <summary>
/// A Vector2 value shared through an asset between the components that hold it.
/// </summary>
[CreateAssetMenu(fileName = "Vector2Comp", menuName = "Comp/Vector2Comp")]
public class Vector2Comp : ScriptableObject
{
    [SerializeField] private Vector2 value;

    public Vector2 Value => value;

    public void SetValue(Vector2 newValue)
    {
        value = newValue;
    }
}
