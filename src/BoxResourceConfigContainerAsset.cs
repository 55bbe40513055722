/*
 * Maps each box type to its resource config by searching a serialized list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BoxResourceConfigContainerAsset", menuName = "Configs/OpenBox/BoxResourceConfigContainerAsset")]
public class BoxResourceConfigContainerAsset : ScriptableObject
{
	[SerializeField] private List<BoxResourceConfigSO> listConfig;

	public BoxResourceConfigSO GetBoxResourceConfig(BoxType boxType)
	{
		// Returns the first config whose type matches, or null when none does.
		return listConfig.Find(elem => elem.BoxType == boxType);
	}
}
