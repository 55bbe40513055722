using UnityEngine;

/// <summary>
/// Loaded assets of a fly-craft cosmetic: the craft for the lobby and for the menu, and the fly
/// up, loop, down and preview clips with the default clips they replace.
/// </summary>
public class FlyCraftCosmeticResource : ICosmeticResource
{
    public GameObject flyCraftGameObject;
    public GameObject flycraftGameObjectMenu;

    public AnimationClip flyUpAnimation;
    public AnimationClip flyUpLoopAnimation;
    public AnimationClip flyDownAnimation;
    public AnimationClip flyPreviewAnimation;

    public AnimationClip flyUpDefaultAnim;
    public AnimationClip flyUpLoopDefaultAnim;
    public AnimationClip flyDownDefaultAnim;
    public AnimationClip flyPreviewDefaultAnim;
}
