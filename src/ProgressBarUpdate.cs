/*
 * Sets a slider to roundNum / (totalRound - 1). For example, with 5 rounds, round 2 gives 0.5 and
 * round 4 fills the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarUpdate : MonoBehaviour
{
    [SerializeField] private BattleNumConfigSO battleNumConfigSO;
    [SerializeField] private Slider            progressBar;

    public void RunProgressBar(int fromRound, int toRound)
    {
    }

    public void SetProgressBar(int roundNum)
    {
        progressBar.value = (float) roundNum / (battleNumConfigSO.totalRound - 1);
        Debug.Log(progressBar.value); 
    }
}
