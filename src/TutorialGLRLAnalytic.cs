/*
 * A tutorial round variant that also reports a knockout and logs only once, either at the local
 * loss or at game over.
 */
using Quantum;
using UnityEngine;

public class TutorialGLRLAnalytic : TutorialRoundAnalytic
{
    private bool is_knock_out = false;
 
    private bool sentData;

    protected override void HandleEventPlayerLose(EventOnLocalPlayerLose callback)
    {
        is_knock_out = true;
        LogData();
        // Set after LogData, so this call still logs and the later game over skips.
        sentData = true;
    }

    protected override void HandleEventGameOver(EventGameOver callback)
    {
        LogData();
    }

    void LogData()
    {
        if (sentData) return;
        
        if (timeOver == 0) timeOver = Time.time;
        if (_mainPlayerDataAsset.BattleCount == 0)
        {
            _analyticAsset.LogEndTutorialGLRLRound(basicRoundOverData, keyNameRoundEnd, finish, is_knock_out, (int)(timeOver - timeStart));
        }

    }
}
