/*
 * ScriptableObject that holds a single addressable sprite reference for the box background and
 * returns it as stored.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "RankingRewardBoxBGConfig", menuName = "Configs/RankingReward/BG/RankingRewardBoxBGConfig")]
public class RankingRewardBoxBGConfig : ScriptableObject
{
    [SerializeField] private AssetReferenceSprite boxBG;

    public AssetReferenceSprite GetBoxBGKey()
    {
        return boxBG;
    }
}
