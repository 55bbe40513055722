/*
 * Asset mapping profile types to sprites. GetSprite returns the first entry whose type matches. A
 * type with no entry yields the default struct, so the sprite is null.
 */
using System.Collections.Generic;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "CosmeticProfileTypeImgConfig", menuName = "Configs/CosmeticProfileTypeImgConfig")]
public class CosmeticProfileTypeImgConfig : ScriptableObject
{
    [SerializeField] private List<CosmeticProfileTypeImg> listConfig = new List<CosmeticProfileTypeImg> ();
    
    public Sprite GetSprite(CosmeticProfileType cosmeticProfileType)
    {
        return listConfig.Find(x => x.type == cosmeticProfileType).img;
    }

    [System.Serializable]
    private struct CosmeticProfileTypeImg
    {
        public CosmeticProfileType type;
        public Sprite img;
    }
}
