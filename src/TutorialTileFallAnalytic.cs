/*
 * A tutorial round variant for Tile Fall that logs only the first section's death count, or 0 when
 * no section closed.
 */
using Quantum;
using UnityEngine;

public class TutorialTileFallAnalytic : TutorialRoundAnalytic
{
    protected override void HandleEventGameOver(EventGameOver callback)
    {
        if (timeOver == 0) timeOver = Time.time;
        if (_mainPlayerDataAsset.BattleCount == 0)
        {
            _analyticAsset.LogEndTutorialTileFallRound(basicRoundOverData, keyNameRoundEnd, finish, _listDeathPerSection.Count > 0 ? _listDeathPerSection[0] : 0, (int)(timeOver - timeStart));
        }
    }

}
