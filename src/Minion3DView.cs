/*
 * Shows a skin's menu model through a model spawner taken from the shared controller, displaying
 * the spawner's render texture in a RawImage and handing the spawner back on destroy.
 */
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.UI;

public class Minion3DView : MonoBehaviour
{
    [SerializeField]
    RawImage rawImg;

    [SerializeField]
    SkinConfig skinConfig;

    [Header("Debug Section")]
    [SerializeField]
    int skinId;

    ModelSpawner currentModelSpawner;

    private void Awake()
    {
        currentModelSpawner = ModelsSpawnerController.Instance.GetModelSpawner();
        rawImg.texture = currentModelSpawner.DrawingRenderTexture;
        // Forces the image fully opaque, whatever alpha it was authored with.
        Color newImgColor = rawImg.color;
        newImgColor.a = 1f;
        rawImg.color = newImgColor;
    }

    private void OnDestroy()
    {
        currentModelSpawner.DespawnSpawner();
    }


    public async void ShowMinion(int skinId)
    {
        SkinInfo skinInfo = skinConfig.GetSkinInfo(skinId);

        
        await currentModelSpawner.Show3DModel(skinInfo.addressableKeyMenuSkin);
    }


    /// <summary>
    /// Editor context-menu entry that shows the skin set in the debug field.
    /// </summary>
    [ContextMenu("DoSth")]
    public void DoSth()
    {
        ShowMinion(skinId);
    }
}
