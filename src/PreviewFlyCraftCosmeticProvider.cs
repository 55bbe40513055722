/*
 * Shows a fly-craft cosmetic on a preview character. When the cosmetic data names a fly cosmetic,
 * it waits for a skin, scales that skin from the scale recorded in OnChangeSkin, moves it down,
 * and only then lets the base continue. ChangeCosmetic spawns the craft's menu prefab from the
 * pool under the skin, replacing the previous one, and swaps four default fly clips for the
 * cosmetic's own clips.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class PreviewFlyCraftCosmeticProvider : AnimatorOverriderCosmeticProvider<FlyCraftCosmeticResource>
{
    [SerializeField]
    private AnimationOverride animationOverride;

    [SerializeField]
    private float scaleFactor;

    private GameObject currentFlycraftGameObject;
    /// <summary>
    /// Recorded in OnChangeSkin before the base runs. For example, a recorded scale of 1 with
    /// scaleFactor 0.8 gives a preview scale of 0.8.
    /// </summary>
    private Vector3 _defaultScale;

    internal override async void OnChangeCosmeticData(CosmeticData cosmeticData)
    {
        int flyCosmeticIndex = cosmeticData.GetCosmeticID(CosmeticAddInType.FlyCosmetic);
        if (_cosmeticConfig.TryGetCosmeticConfig(flyCosmeticIndex, out CosmeticConfig cosmeticConfig))
        {
            if (cosmeticConfig.CosmeticType == CosmeticAddInType.FlyCosmetic)
            {
                // The await comes before base.OnChangeCosmeticData, so the base only sees the data
                // once a skin exists.
                await UniTask.WaitUntil(() => currentSkin != null);
                currentSkin.transform.localScale = scaleFactor * _defaultScale;
                currentSkin.transform.localPosition = new Vector3(0, -11.1f, 0);
            }
        }
        base.OnChangeCosmeticData(cosmeticData);
    }

    protected override void OnChangeSkin(GameObject skin, Animator animator)
    {
        _defaultScale = skin.transform.localScale;
        base.OnChangeSkin(skin, animator);
    }

    protected override async void ChangeCosmetic()
    {
        // The 50 ms pause happens before spawning; currentSkin must be set by then, because its
        // transform becomes the parent.
        await UniTask.Delay(50);
        _currentGameObject = GameObjectPoolSOExtention.TryDespawnOldAndSpawnNew(_poolSO, _currentGameObject,
                _cosmeticResource.flycraftGameObjectMenu, currentSkin.transform);
        // The spawned menu prefab takes the in-game prefab's name.
        _currentGameObject.name = _cosmeticResource.flyCraftGameObject.name;
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyUpDefaultAnim, _cosmeticResource.flyUpAnimation);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyUpLoopDefaultAnim, _cosmeticResource.flyUpLoopAnimation);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyDownDefaultAnim, _cosmeticResource.flyDownAnimation);
        _animationOverride.ReplaceAnimation(_cosmeticResource.flyPreviewDefaultAnim, _cosmeticResource.flyPreviewAnimation);
        base.ChangeCosmetic();
    }
}
