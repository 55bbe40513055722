using Quantum;
using UnityEngine;

/// <summary>
/// Shared serialized references for tutorial trackers; basicRoundOverData is a struct-like field
/// filled by subclasses.
/// </summary>
public class BaseTutorialAnalytic : MonoBehaviour
{
    [SerializeField] protected MatchFoundDataAsset _matchFoundDataAsset;
    [SerializeField] protected PlayerDataAsset _mainPlayerDataAsset;

    /// <summary>
    /// This is for analytic LOG only, not USE in bussiness logic at all
    /// </summary>
    [SerializeField] protected RoundOverData _roundOverData;
    [SerializeField] protected GameEventVoidSO battleEndEventSO;
    
    [SerializeField] protected DalrevikAnalyticAsset _analyticAsset;
    protected BasicRoundOverData basicRoundOverData;
}
