/*
 * Renders a 3D preview of one cosmetic on a minion skin into a RawImage. Awake takes a model
 * spawner from the singleton controller, links it to the rotate viewer and shows its render
 * texture. SetData then picks a prefab by cosmetic type, spawns it, and hands the skin id and
 * cosmetic to components found on the spawned object. The spawner is released when this object is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MidaTra.Runtime.Features.Minion;

public class CosmeticDetailModelSpawner : MonoBehaviour
{
    [SerializeField] private RawImage rawImgModel;
    [SerializeField] private ThreeDUIObjectViewer minionRotateViewer;
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;

    /// <summary>
    /// Maps groups of cosmetic types to a preview prefab name; the first entry that lists a type
    /// wins.
    /// </summary>
    [SerializeField] private List<CosmeticDetailModelConfig> listCosmeticModelConfig;

    [System.Serializable]
    public struct CosmeticDetailModelConfig  
    {
        public List<CosmeticAddInType> listCosmeticType;
        public string prefabName;
    }

    private ModelSpawner cosmeticPreviewModelSpawner;

    private void Awake()
    {
        this.cosmeticPreviewModelSpawner = MonoSingleton<ModelsSpawnerController>.Instance.GetModelSpawner();
        this.minionRotateViewer.SetupRotateObject(this.cosmeticPreviewModelSpawner);
        rawImgModel.texture = cosmeticPreviewModelSpawner.DrawingRenderTexture;
    }

    public async void SetData(int skinId, int cosmeticId)
    {
        if (!cosmeticConfigAsset.TryGetCosmeticConfig(cosmeticId, out var cosmeticConfig))
        {
            return;
        }
        
        // When no entry matches, Find returns the default struct, whose prefab name is null.
        var cosmeticDetailModelConfig = listCosmeticModelConfig.Find((elem) => elem.listCosmeticType.Contains(cosmeticConfig.CosmeticType));
        var go = await cosmeticPreviewModelSpawner.Show3DModel(cosmeticDetailModelConfig.prefabName);
        var skinControl = go.GetComponent<MenuHomeSkinControl>();
        // Either component may be missing from the prefab, and each step is skipped on its own.
        if (skinControl)
        {
            skinControl.SpawnSkin(skinId);
        }

        var singleTypeCosmeticData = go.GetComponent<SingleTypeCosmeticData>();
        if (singleTypeCosmeticData)
        {
            singleTypeCosmeticData.SetData(cosmeticConfig.CosmeticType, cosmeticId);
        }
    }

    private void OnDestroy()
    {
        this.cosmeticPreviewModelSpawner.DespawnSpawner();
    }
}
