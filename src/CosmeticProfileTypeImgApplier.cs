/*
 * Sets the target image to the sprite the CosmeticProfileTypeImgConfig asset holds for a profile
 * type.
 */
using UnityEngine;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

public class CosmeticProfileTypeImgApplier : MonoBehaviour
{
    [SerializeField] private Image imgTarget;
    [SerializeField] private CosmeticProfileTypeImgConfig imgConfig;
    public void ApplyCosmeticTypeSprite(CosmeticProfileType type)
    {
        imgTarget.sprite = imgConfig.GetSprite(type);
    }
}
