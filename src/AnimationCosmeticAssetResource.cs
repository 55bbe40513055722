using UnityEngine;

/// <summary>
/// Loaded assets of an animation cosmetic (a dance): its in and loop clips with the default clips
/// they replace, and the object shown while it plays.
/// </summary>
public struct AnimationCosmeticAssetResource : ICosmeticResource
{
    public AnimationClip animationIn;
    public AnimationClip animationLoop;
    public GameObject animationGOPrefab;
    public AnimationClip defaultAnimationIn;
    public AnimationClip defaultAnimationLoop;
}
