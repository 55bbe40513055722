/*
 * Logs the start or end of the first-battle tutorial when its object wakes, only during the
 * player's first battle. The serialized start flag picks the role. A start instance stamps the
 * start time and logs the first tutorial map. An end instance stamps the end time and logs every
 * map id from the found match together with the duration.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialBattleAnalytic : MonoBehaviour
{
    [SerializeField] private TutorialDataAsset tutorialDataAsset;
    [SerializeField] private PlayerDataAsset playerDataAsset;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] protected DalrevikAnalyticAsset _analyticAsset;
    
    [SerializeField] private bool start;

    private void Awake()
    {
        if (playerDataAsset.BattleCount == 0)
        {
            if (start)
            {
                tutorialDataAsset.StartTutorial = Time.time;
                // Reads element 0, so the tutorial map list must not be empty.
                _analyticAsset.LogStartTutorialBattle(tutorialDataAsset.GetListMapTut()[0].mapId, (int)tutorialDataAsset.GetTimeLoginToStartFirstMatch());
            }
            else
            {
                tutorialDataAsset.EndTutorial = Time.time;
                List<int> listMapId = new List<int>();
                for (int i = 0; i < matchFoundDataAsset.ListGameId.Count; i++)
                {
                    listMapId.Add(matchFoundDataAsset.ListGameId[i].mapId);
                }
                _analyticAsset.LogEndTutorialBattle(listMapId, (int)tutorialDataAsset.GetTimeStartToEndFirstMatch());
            }
        }
    }
}
