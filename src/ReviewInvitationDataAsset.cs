using System;
using UnityEngine;


#if UNITY_EDITOR
#endif

[CreateAssetMenu(fileName = "ReviewInvitationDataAsset", menuName = "Data/ReviewInvitationDataAsset")]
public class ReviewInvitationDataAsset : LocalData<ReviewInvitationDataModel>
{
    public int LastShowBattle => dataModel.lastShowBattle;
    public int totalInvited => dataModel.totalInvited;
    public bool hasRated => dataModel.hasRated;

    public void OnShowInvite(int currentBattleCount)
    {
        dataModel.lastShowBattle = currentBattleCount;
        dataModel.totalInvited++;

        SaveDataLocal();
    }

    public void OnUserRated() {
        dataModel.hasRated = true;
        SaveDataLocal();
    }
}

[Serializable]
public struct ReviewInvitationDataModel : ICustomDefaultable<ReviewInvitationDataModel>
{
    public int lastShowBattle;
    public int totalInvited;
    public bool hasRated;

    public bool IsEmpty() => lastShowBattle == -1;

    public ReviewInvitationDataModel SetDefault()
    {
        lastShowBattle = -1;
        totalInvited = 0;
        hasRated = false;
        return this;
    }

}
