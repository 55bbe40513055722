/*
 * Supplies the cosmetic set of the player behind an entity. When the skin control reports a loaded
 * skin, it looks up that player's room data in the match-found asset. It then sends a CosmeticData
 * to every callback added through AsignOnChangeCallBack. The fly craft gets the default ID when
 * the player has none, or when there is no room entry at all.
 */
using System;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.Events;

[DisallowMultipleComponent]
public class IngameCosmeticData : MonoBehaviour, ICosmeticData
{
	[SerializeField] private EntityView entityView;
	[SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
	[SerializeField] private IngameSkinControl _ingameSkinControl;

	/// <summary>
	/// Multicast: each AsignOnChangeCallBack call adds another handler, and every handler receives
	/// each update.
	/// </summary>
	internal Action<CosmeticData> OnCosmeticDataChange;
	private const int DEFAULT_FLY_CRAFT_ID = 16000002;

	private void Awake()
	{
		if (_ingameSkinControl)
		{
			// If no skin control is set at Awake, no lookup is ever started.
			_ingameSkinControl.onDoneInstatiateAnimator.AddListener(OnSkinLoaded);
		}
	}

	public void AsignOnChangeCallBack(Action<CosmeticData> calback)
	{
		OnCosmeticDataChange += calback;
	}

	public void OnSkinLoaded(GameObject skin, Animator anim)
	{
		TryGetCosmeticData();
	}

	async void TryGetCosmeticData()
	{
		var roomPlayerData =
			await IngameUtils.GetRoomPlayerDataForEntity(matchFoundDataAsset, entityView);

		// A missing room entry falls back to a default fly-craft-only cosmetic set.
		if (roomPlayerData == null)

		{
			FakeFlyCosmetic();
			return;
		}

		var data = roomPlayerData.playerData;
		var cosmeticData = new CosmeticData()
		{
			BackBlingID = data.backBlingCosmeticID,
			DanceID = data.danceCosmeticID,
			FlyCraftID = data.flycraftCosmeticID,
			FootprintID = data.footprintCosmeticID,
			GlowID = data.glowCosmeticID
		};
		// A player without a fly craft keeps the other cosmetics and gets the default fly craft.
		if (cosmeticData.FlyCraftID == 0)
		{
			cosmeticData.FlyCraftID = DEFAULT_FLY_CRAFT_ID;
		}
		OnCosmeticDataChange?.Invoke(cosmeticData);
	}

	private void FakeFlyCosmetic()
	{
		// All other cosmetic IDs keep their default values.
		var cosmeticData = new CosmeticData();
		cosmeticData.FlyCraftID = DEFAULT_FLY_CRAFT_ID;
		OnCosmeticDataChange?.Invoke(cosmeticData);
	}

	private void OnValidate()
	{
		if (!entityView)
		{
			entityView = GetComponentInParent<EntityView>();
		}

		if (!entityView)
		{
			entityView = GetComponent<EntityView>();
		}

		if (!_ingameSkinControl)
		{
			_ingameSkinControl = GetComponent<IngameSkinControl>();
		}

		if (!_ingameSkinControl)
		{
			_ingameSkinControl = GetComponentInParent<IngameSkinControl>();
		}
	}
}
