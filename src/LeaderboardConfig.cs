/*
 * Inspector-set colors for leaderboard rows. Colors come in pairs, one for the player's own entry
 * and one for others, plus a per-rank sticker color array.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "LeaderboardConfig", menuName = "Unity side config/LeaderboardConfig")]
public class LeaderboardConfig : ScriptableObject
{
    private const string IS_MINE_FOLDOUT_GROUP = "Is Mine Setup";

    [BoxGroup(IS_MINE_FOLDOUT_GROUP)]
    public Color mineRankBGColor;

    [BoxGroup(IS_MINE_FOLDOUT_GROUP, false)]
    public Color normalRankBGColor;

    [BoxGroup(IS_MINE_FOLDOUT_GROUP), Space(8)]
    public Color mineItemBGColor;

    [BoxGroup(IS_MINE_FOLDOUT_GROUP, false)]
    public Color normalItemBGColor;

    [BoxGroup(IS_MINE_FOLDOUT_GROUP), Space(8)]
    public Color mineScoreValueBGColor;

    [BoxGroup(IS_MINE_FOLDOUT_GROUP, false)]
    public Color normalScoreValueBGColor;

    [Header("Top Rank Sticker Color")]
    [Space(16)]
    [SerializeField]
    private Color[] _colorsStickerTopRank;

    public Color GetClrStickerTopRank(int rank)
    {
        try
        {
            // Ranks are 1-based, so rank 1 reads index 0. A rank outside the array, or a missing
            // array, falls back to white.
            return _colorsStickerTopRank[rank - 1];
        }
        catch
        {
            return Color.white;
        }
    }
}
