/*
 * Locally saved values that rarely change: whether the beta notice popup was shown, and a pause
 * time. Each setter writes to the data model and saves at once. The model never reports itself
 * empty, and its default resets only the shown flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RarelyUsedDataAsset", menuName = "Data/RarelyUsedDataAsset")]
public class RarelyUsedDataAsset : LocalData<RarelyUsedDataModel>
{
    public bool IsShownBetaNoticePU => dataModel.isShown;

    public int timePauseGame => dataModel.timePauseGame;
    
    public void SetTimePauseGame(int time)
    {
        dataModel.timePauseGame = time;
        SaveDataLocal(); 
    }

    public void SetIsShownBetaNoticePU(bool isValue)
    {
        dataModel.isShown = isValue;
        SaveDataLocal(); 
    }
}

[System.Serializable]
public struct RarelyUsedDataModel : ICustomDefaultable<RarelyUsedDataModel>
{
    public bool isShown;
    public int timePauseGame;
    public bool IsEmpty()
    {
        return false;
    }

    public RarelyUsedDataModel SetDefault()
    {
        isShown = false;
        return this;
    }
}
