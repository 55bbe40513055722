/*
 * Empty ScriptableObject asset, created from the "Adjust Event Config" menu entry.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Adjust Config", menuName = "Adjust Event Config", order = 3)]
public class AdjustConfigInfo : ScriptableObject
{
}
