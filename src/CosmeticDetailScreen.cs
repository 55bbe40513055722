/*
 * Navigation screen that shows the details of one cosmetic. It starts the 3D preview, fills the
 * title, name and description from the config, and raises events carrying the cosmetic's type and
 * rarity for other views. OnCloseScreen fires once the screen has finished popping, and
 * CloseScreen pops the container named Main_Container.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityScreenNavigator.Runtime.Core.Screen;

internal class CosmeticDetailScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
    [SerializeField] private CosmeticDetailModelSpawner cosmeticDetailSpawner;
    [SerializeField] private TextMeshProUGUI txtScreenTitle;
    [SerializeField] private TextMeshProUGUI txtCosmeticName;
    [SerializeField] private TextMeshProUGUI txtCosmeticDesc;
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;
    [SerializeField] private UnityEvent<CosmeticAddInType> onApplyCosmeticType;
    [SerializeField] private UnityEvent<CosmeticRarity> onApplyCosmeticRarity;

    private const string SCREEN_TITLE_FORMAT = "{0} Details";

    public System.Action OnCloseScreen;

    /// <summary>
    /// Runs the close callback before the base exit handling.
    /// </summary>
    public override void DidPopExit()
    {
        OnCloseScreen?.Invoke();
        base.DidPopExit();
    }

    public void SetData(int minionSkinId, int cosmeticId)
    {
        // The preview starts before the config check and does its own lookup, so it runs even when
        // the texts below stay unchanged.
        this.cosmeticDetailSpawner.SetData(minionSkinId, cosmeticId);

        if (!cosmeticConfigAsset.TryGetCosmeticConfig(cosmeticId, out CosmeticConfig cosmeticConfig))
        {
            return;
        }

        // The title is written inside the callback; a type name X becomes "X Details".
        CosmeticUtils.GetCosmeticTypeName(cosmeticConfig.CosmeticType, (cosmeticTypeName) =>
        {
            this.txtScreenTitle.text = string.Format(SCREEN_TITLE_FORMAT, cosmeticTypeName);
        });
        this.txtCosmeticName.text = cosmeticConfig.CosmeticName;
        this.txtCosmeticDesc.text = cosmeticConfig.CosmeticDesc;

        this.onApplyCosmeticType?.Invoke(cosmeticConfig.CosmeticType);
        this.onApplyCosmeticRarity?.Invoke(cosmeticConfig.CosmeticRarity);
    }

    public void CloseScreen()
    {
        ScreenContainer.Find("Main_Container")
            .Pop(true);
    }
}
