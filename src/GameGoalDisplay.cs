/*
 * Waits until the current map asset can be resolved, then shows its localized description. If no
 * map is found, the text is left as authored.
 */
using System;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;

public class GameGoalDisplay : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI txtGoal;

    async void Start()
    {
        var mapCurrentGame = await IngameUtils.GetMapAssetCurrentGame();

        if (mapCurrentGame != null)
        {
            txtGoal.text = await mapCurrentGame.MapDescription.GetLocalizedStringAsync();
        }
    }
}
