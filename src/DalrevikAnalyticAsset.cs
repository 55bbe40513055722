using UnityEngine;

/// <summary>
/// The analytics asset under the name some components hold it by; the game has one analytics
/// asset, so its instance also serves where ThetanAnalyticAsset is held.
/// </summary>
[CreateAssetMenu(fileName = "DalrevikAnalyticAsset", menuName = "Data/DalrevikAnalyticAsset")]
public class DalrevikAnalyticAsset : ThetanAnalyticAsset
{
}
