using System;
using BrunoMikoski.AnimationSequencer;

/// <summary>
/// The reveal animation a reward card plays for cosmetics of one rarity.
/// </summary>
[Serializable]
public struct CosmeticAnimationControllerConfig
{
    public CosmeticRarity cosmeticRarity;
    public AnimationSequencerController animationController;
}
