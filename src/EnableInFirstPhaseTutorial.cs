/*
 * At Start, if the player's battle count is not listed in listEnableBattle, raises the UnityEvent
 * and deactivates this GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EnableInFirstPhaseTutorial : MonoBehaviour
{
    [SerializeField] PlayerDataAsset playerDataAsset;
    [SerializeField] List<int> listEnableBattle;
    [SerializeField] UnityEvent OnDisableToolTipsAtStart;
    void Start()
    {
        if (!listEnableBattle.Exists((x) => x == playerDataAsset.BattleCount))
        {
            OnDisableToolTipsAtStart.Invoke();
            gameObject.SetActive(false);
        }
    }
}
