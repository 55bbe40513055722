/*
 * Shows a highlight card for a cosmetic inventory item in two calls. SetUpUI looks up the cosmetic
 * config by the item's type and picks the animation config for its rarity. It then applies the
 * rarity graphics and the type name, loads the icon sprite through Addressables and signals
 * readiness. ShowItem then plays that rarity's animation on the enabled canvas for a fixed time
 * before hiding it and finishing. The sprite load handle is shared between both methods.
 */
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class CosmeticAddinsOpenBoxHighlight : ItemOpenBoxHighLightT<InventoryItemData>
{
	[SerializeField]
	private CanvasGroup _canvasHighlightUI;

	[Header("Cosmetic UI")]
	[SerializeField]
	private List<CosmeticRarityGraphicColor> _listCosmeticGraphicColor;

	[SerializeField]
	private TextMeshProUGUI _txtCosmeticType;

	[SerializeField] private CosmeticTypeImageApplier _cosmeticTypeImgApplier;
	[SerializeField] private CosmeticRaritySpriteApplier _cosmeticCardBgSpriteApplier;

	[SerializeField] private Image _imgCosmetic;

	[SerializeField] private CosmeticConfigAsset _cosmeticConfigAsset;
	
	[SerializeField]
	private List<CosmeticAnimationControllerConfig> listAnimationConfig;

	private CosmeticAnimationControllerConfig _currentAnimationConfig;

	private AsyncOperationHandle<Sprite> _cosmeticSprLoadHandle;

	protected override async void SetUpUI(InventoryItemData data, Action onDoneSetUp)
	{
		if (!_cosmeticConfigAsset.TryGetCosmeticConfig(data.type, out var cosmeticConfig))
		{
			CommonLog.LogError($"CosmeticOpenBoxHighlight SetUpUI Cannot find cosmetic config for cosmetic id {_currentData.type}");
			return;
		}

		_currentAnimationConfig = listAnimationConfig.Find(x => x.cosmeticRarity == cosmeticConfig.CosmeticRarity);

		// Kept hidden during setup; only ShowItem enables it.
		CanvasGroupUtils.Disable(_canvasHighlightUI);

		foreach (var item in _listCosmeticGraphicColor)
		{
			item.ApplyRarity(cosmeticConfig.CosmeticRarity);
		}

		// The type name arrives through a callback and may be set after onDoneSetUp fires.
		CosmeticUtils.GetCosmeticTypeName(cosmeticConfig.CosmeticType, typeName =>
		{
			_txtCosmeticType.text = typeName;

		});

		_cosmeticCardBgSpriteApplier.ApplyCosmeticRarity(cosmeticConfig.CosmeticRarity);
		_cosmeticTypeImgApplier.SetUpCosmeticType(cosmeticConfig.CosmeticType);



		// Releases the previous item's sprite before loading a new one, so at most one load is
		// held.
		if (_cosmeticSprLoadHandle.IsValid())
		{
			Addressables.Release(_cosmeticSprLoadHandle);
		}

		_cosmeticSprLoadHandle = Addressables.LoadAssetAsync<Sprite>(cosmeticConfig.unitySideConfig.SprIcon);
		await _cosmeticSprLoadHandle.ToUniTask();
		_imgCosmetic.sprite = _cosmeticSprLoadHandle.Result;

		// Fires only after the sprite is assigned; the config-missing path above returns without
		// calling it.
		onDoneSetUp?.Invoke();
	}

	public override async void ShowItem(Action onDoneHighlight)
	{
		base.ShowItem(onDoneHighlight);
		
		// With no controller for this rarity, the highlight finishes at once without showing the
		// canvas.
		if (_currentAnimationConfig.animationController == null)
		{
			onDoneHighlight?.Invoke();
			return;
		}

		CanvasGroupUtils.Enable(_canvasHighlightUI);

		_currentAnimationConfig.animationController.Play();

		// The animation is shown for a fixed 2500 ms before it is reset.
		await UniTask.Delay(2500);
		
		_currentAnimationConfig.animationController.ResetToInitialState();
		
		CanvasGroupUtils.Disable(_canvasHighlightUI);

		onDoneHighlight?.Invoke();

		// The icon load is released only after the highlight finishes.
		if (_cosmeticSprLoadHandle.IsValid())
		{
			Addressables.Release(_cosmeticSprLoadHandle);
		}
	}
}
