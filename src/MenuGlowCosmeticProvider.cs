/*
 * Shows a glow preview on the lobby character's skin. OnChangeSkin finds the skin's deep child
 * named GlowAttachPoint before the base runs. ChangeCosmetic spawns the resource's preview prefab
 * there from the pool, replacing any previous glow, and zeroes its local position. UnequipCosmetic
 * returns the glow to the pool.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

internal class MenuGlowCosmeticProvider : LobbyCharacterCosmeticControlDependSkin<FXCosmeticResource>
{
    private const string MENU_GLOW_ATTACH_POINT = "GlowAttachPoint";
    
    private Transform spawnPosition;
    private GameObject currentCosmetic;

    protected override void OnChangeSkin(GameObject skin, Animator animator)
    {
        spawnPosition = skin.transform.FindDeepChild(MENU_GLOW_ATTACH_POINT);
        base.OnChangeSkin(skin, animator);
    }

    protected override void ChangeCosmetic()
    {
        currentCosmetic = GameObjectPoolSOExtention.TryDespawnOldAndSpawnNew(
            _poolSO, currentCosmetic, _cosmeticResource.fxPreviewPrefab, spawnPosition);
        currentCosmetic.transform.localPosition = Vector3.zero;

        base.ChangeCosmetic();
    }

    protected override void UnequipCosmetic()
    {
        if (currentCosmetic)
        {
            _poolSO.DeSpawn(currentCosmetic);
            currentCosmetic = null;
        }

        base.UnequipCosmetic();
    }
}
