using UnityEngine;

/// <summary>
/// A bool value shared through an asset between the components that hold it.
/// </summary>
[CreateAssetMenu(fileName = "BoolComp", menuName = "Comp/BoolComp")]
public class BoolComp : ScriptableObject
{
    [SerializeField] private bool value;

    public bool Value => value;

    public void SetValue(bool newValue)
    {
        value = newValue;
    }
}
