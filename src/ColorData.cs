/*
 * Indexed color palette; an index past the end returns all-zero transparent black instead of
 * throwing.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "Color Data", menuName = "Scriptable Objects/Color Data")]
public class ColorData : ScriptableObject
{
	[SerializeField] private List<Color> _Colors;
	
	public Color GetColor(int index)
    {
	    if (index >= _Colors.Count)
	    {
		    return new Color();
	    }

	    return _Colors[index];
	}
}
