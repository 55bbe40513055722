/*
 * Asset mapping rarities to colors. GetColor returns the first matching entry's color. A rarity
 * without an entry yields default(Color), with all components zero.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CosmeticRarityColorConfig", menuName = "Configs/CosmeticRarityColorConfig")]
public class CosmeticRarityColorConfig : ScriptableObject
{
    [SerializeField] private List<CosmeticRarityColorConfigModel> listConfig;

    public Color GetColor(CosmeticRarity rarity)
    {
        return listConfig.Find(elem => elem.rarity == rarity).color;
    }

    [System.Serializable]
    public struct CosmeticRarityColorConfigModel
    {
        public CosmeticRarity rarity;
        public Color color;
    }
}
