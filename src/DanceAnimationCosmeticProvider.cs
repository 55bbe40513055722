/*
 * Equips a dance cosmetic by spawning its optional prefab under the skin and swapping the default
 * dance-in and loop clips for the cosmetic's own clips through the animation override. Every skin
 * change first removes the spawned object.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationOverride))]
public class DanceAnimationCosmeticProvider : AnimatorOverriderCosmeticProvider<AnimationCosmeticAssetResource>
{
    protected override void OnChangeSkin(GameObject skin, Animator animator)
    {
        UnequipCosmetic();
        base.OnChangeSkin(skin, animator);
    }

    protected override void ChangeCosmetic()
    {
        // Spawns only when the cosmetic has a prefab and the current object is missing or has a
        // different name, so re-equipping the same prefab keeps the existing instance.
        if (_cosmeticResource.animationGOPrefab != null && (_currentGameObject == null ||
            _currentGameObject.name != _cosmeticResource.animationGOPrefab.name))
        {
            _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(_currentGameObject, _cosmeticResource.animationGOPrefab,currentSkin.transform);
        }
        
        _animationOverride.ReplaceAnimation(_cosmeticResource.defaultAnimationIn, _cosmeticResource.animationIn);
        _animationOverride.ReplaceAnimation(_cosmeticResource.defaultAnimationLoop, _cosmeticResource.animationLoop);
        base.ChangeCosmetic();
    }

    protected override void UnequipCosmetic()
    {
        if (_currentGameObject != null)
        {
            _poolSO.DeSpawn(_currentGameObject);
        }

        // Reset even when nothing was spawned, so the next change compares against no object.
        _currentGameObject = null;
        base.UnequipCosmetic();
    }
}
