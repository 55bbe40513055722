/*
 * Shows the footprint cosmetic only while this player's character is in the Normal move state, and
 * hides it in every other state. It listens to the simulation's state change events and ignores
 * those for other entities. The provider hands over the created cosmetic through its callback.
 */
using UnityEngine;
[DisallowMultipleComponent]
[RequireComponent(typeof(IngameFootPrintCosmeticProvider))]
internal class IngameFootprintCosmeticControl : MonoBehaviour
{
	[SerializeField]
	private IngameFootPrintCosmeticProvider cosmeticProvider;

	private const int MINI_MS_DELAY_FOR_SYNC_VIEW = 50;

	[SerializeField]
	private PlayerEntityView playerEntityView;
	private GameObject currentCosmetic;

	
	void Awake()
	{
		QuantumEvent.Subscribe<Quantum.EventCharacterChangeState>(this, HandleCharacterChangeState);
		// Plain assignment, so this replaces any handler set before.
		cosmeticProvider.OnDoneCreateCosmetic = cosmetic =>
		{
			this.currentCosmetic = cosmetic;
		};
	}

	void HandleCharacterChangeState(Quantum.EventCharacterChangeState callback)
	{
		if(callback.entityRef != playerEntityView.EntityView.EntityRef)
		{
			return;
		}
		
		if (callback.state == Quantum.CharacterMoveState.Normal)
		{
			if (currentCosmetic)
			{
				currentCosmetic.SetActive(true);
			}
		}
		else
		{
			if (currentCosmetic)
			{
				currentCosmetic.SetActive(false);
			}
		}
	}

	private void OnValidate()
	{
		if (cosmeticProvider == null)
		{
			cosmeticProvider = GetComponent<IngameFootPrintCosmeticProvider>();
		}
	}
}
