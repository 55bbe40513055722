/*
 * Once the local player's view is known, turns off the "Vertex" shader pass on this character's
 * skinned mesh material, unless the character belongs to the local player. Reading material gives
 * the renderer its own material instance, so other characters are unaffected.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;


public class MainPlayerMaterialComp : QuantumCallbacks
{
	[SerializeField] private PlayerEntityView playerEntityView;
	[SerializeField] private SkinnedMeshRenderer skinedMeshRenderer;

	private async void Start()
	{
		OnValidate();
		await UniTask.WaitUntil(() => PlayerEntityView.LocalPlayerEntityView != null);
		if (playerEntityView != PlayerEntityView.LocalPlayerEntityView)
		{
			skinedMeshRenderer.material?.SetShaderPassEnabled("Vertex", false);
		}
	}

	private void OnValidate()
	{
		if (!playerEntityView)
		{
			playerEntityView = GetComponentInParent<PlayerEntityView>();
		}

		if (!playerEntityView)
		{
			playerEntityView = GetComponent<PlayerEntityView>();
		}

		if (!skinedMeshRenderer)
		{
			skinedMeshRenderer = GetComponentInChildren<SkinnedMeshRenderer>();
		}
	}
}
