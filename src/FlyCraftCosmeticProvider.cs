/*
 * Equips a fly craft cosmetic by spawning its object under the skin. After a 50 ms delay it
 * replaces the default fly-up, fly-up loop and fly-down clips with the cosmetic's clips, and then
 * the base call finishes the change.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class FlyCraftCosmeticProvider : AnimatorOverriderCosmeticProvider<FlyCraftCosmeticResource>, IPoolerNetWorkBehaviour
{
    protected override async void ChangeCosmetic()
    {
        _currentGameObject =
            _poolSO.TryDespawnOldAndSpawnNew(_currentGameObject, _cosmeticResource.flyCraftGameObject,currentSkin.transform);
        await UniTask.Delay(50);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyUpDefaultAnim, _cosmeticResource.flyUpAnimation);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyUpLoopDefaultAnim,
            _cosmeticResource.flyUpLoopAnimation);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyDownDefaultAnim, _cosmeticResource.flyDownAnimation);
        base.ChangeCosmetic();
    }
}
