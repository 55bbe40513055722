/*
 * Tracks tutorial progress locally and loads tutorial battle settings from the server. Progress is
 * a step and sub-step, compared as one integer taken from the step's position in stepsSortedArr,
 * and it only moves forward. CallServerToLoadData copies the response into a server model and
 * caches the map lists locally when they are missing or the server version differs. It then saves
 * and reports success. The player's battle count selects the map list, the bot amount and the
 * tutorial section.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "TutorialDataAsset", menuName = "Data/TutorialDataAsset")]
public class TutorialDataAsset : LocalAndServerData<TutorialDataModel, TutorialServerDataModel> {
    /// <summary>
    /// Sets the step order used in comparisons; a step's rank is its index here, not its enum
    /// value.
    /// </summary>
    [SerializeField] private TutorialDataModel.TutorialStep[] stepsSortedArr;

    //Main
    [SerializeField] private PlayerDataAsset _mainPlayerDataAsset;


    /// <summary>
    /// These three timestamps are set from outside and read back only as differences by the two
    /// duration methods.
    /// </summary>
    private float timeLoginTutorial;

    //Temp data
    private float timeStartTutorial;
    private float timeEndTutorial;

    public float LoginTutorial {
        get => timeLoginTutorial;
        set => timeLoginTutorial = value;
    }

    public float StartTutorial {
        get => timeStartTutorial;
        set => timeStartTutorial = value;
    }

    public float EndTutorial {
        get => timeEndTutorial;
        set => timeEndTutorial = value;
    }


    public float GetTimeLoginToStartFirstMatch() {
        return timeStartTutorial - timeLoginTutorial;
    }

    public float GetTimeStartToEndFirstMatch() {
        return timeEndTutorial - timeStartTutorial;
    }

    /// <summary>
    /// Encodes step and sub-step as (index+1)*100 + subStep; e.g. the third entry with sub-step 4
    /// gives 304. A step missing from the array scores only its sub-step, below every listed step,
    /// and a sub-step of 100 or more reaches the next step's range.
    /// </summary>
    private int GetStepValue(TutorialDataModel.TutorialStep inStep, int inSubStep) {
        for (int i = 0; i < stepsSortedArr.Length; i++) {
            if (stepsSortedArr[i] == inStep) {
                return ((i + 1) * 100) + inSubStep;
            }
        }

        return inSubStep;
    }

    /// <summary>
    /// The comparison is strict, so the same step and sub-step as the current one returns false.
    /// </summary>
    public bool IsHigherStepThenCurrent(TutorialDataModel.TutorialStep inStep, int inSubStep) {
        int curStepValue = GetStepValue(dataModel.localDataModel.step, dataModel.localDataModel.subStep);
        return GetStepValue(inStep, inSubStep) > curStepValue;
    }

    public bool IsPassStep(TutorialDataModel.TutorialStep inStep, int inSubStep = 0) {
        int curStepValue = GetStepValue(dataModel.localDataModel.step, dataModel.localDataModel.subStep);
        int inStepValue = GetStepValue(inStep, inSubStep);
        // True when current progress is at or past the given point, so the current step itself
        // counts as passed.
        return curStepValue >= inStepValue;
    }

    //Complete ie. Step Done
    public void OnCompleteStep(TutorialDataModel.TutorialStep nextStep, int nexSubType = 0) {
        // Progress never moves back: a step at or below the current one is ignored and nothing is
        // saved.
        if (IsPassStep(nextStep, nexSubType)) {
            return;
        }

        dataModel.localDataModel.subStep = nexSubType;
        dataModel.localDataModel.step = nextStep;
        SaveDataLocal();
    }

    //Complete tut scene step
    public void OnDoneTutSceneStep() {
        OnCompleteStep(TutorialDataModel.TutorialStep.TutorialSceneDone, 0);
    }

    protected override void CallServerToLoadData() {
        var serverDataModel = new TutorialServerDataModel();
        // These lists are filled inside the success callback and assigned to the server model only
        // there.
        List<List<TutorialBattleInfo>> listTutorialBattleInfo = new List<List<TutorialBattleInfo>>();
        List<BotInfo> listTutorialBotInfo = new List<BotInfo>();
        ThetaDataAPI.GetTutorialBattleInfo(res => {
            // Flattens each bot's nested cosmetic info into a BotInfo entry.
            for (int i = 0; i < res.tutorialInfo.listTutorialBotInfo.Count; i++) {
                listTutorialBotInfo.Add(new BotInfo() {
                    userName = res.tutorialInfo.listTutorialBotInfo[i].userName,
                    skinId = res.tutorialInfo.listTutorialBotInfo[i].skinId,
                    heroLevel = res.tutorialInfo.listTutorialBotInfo[i].heroLevel,
                    dance = res.tutorialInfo.listTutorialBotInfo[i].cosmeticUsingInfo.dance,
                    backBling = res.tutorialInfo.listTutorialBotInfo[i].cosmeticUsingInfo.backBling,
                    flyCraft = res.tutorialInfo.listTutorialBotInfo[i].cosmeticUsingInfo.flyCraft,
                    footPrint = res.tutorialInfo.listTutorialBotInfo[i].cosmeticUsingInfo.footprint,
                    glow = res.tutorialInfo.listTutorialBotInfo[i].cosmeticUsingInfo.glow,
                });
            }

            // Copies the nested map lists; GetListMapTut indexes the outer list by battle count.
            for (int i = 0; i < res.tutorialInfo.listArrMapId.Count; i++) {
                List<TutorialBattleInfo> tempListMapId = new List<TutorialBattleInfo>();
                for (int j = 0; j < res.tutorialInfo.listArrMapId[i].Count; j++) {
                    tempListMapId.Add(new TutorialBattleInfo() {
                        mapId = res.tutorialInfo.listArrMapId[i][j].mapId,
                        mapDifficulty = res.tutorialInfo.listArrMapId[i][j].mapDifficulty
                    });
                }

                listTutorialBattleInfo.Add(tempListMapId);
            }

            serverDataModel.listMapId = listTutorialBattleInfo;
            serverDataModel.tutorialFirstSectionBattleCount = res.tutorialInfo.tutorial1BattleCount;
            serverDataModel.tutorialSecondSectionBattleCount = res.tutorialInfo.tutorial2BattleCount;
            serverDataModel.tutorial1BotAmount = res.tutorialInfo.tutorial1BotAmount;
            serverDataModel.tutorial2BotAmount = res.tutorialInfo.tutorial2BotAmount;
            serverDataModel.listBotInfo = listTutorialBotInfo;
            serverDataModel.listMaxPlayerPerRound = res.tutorialInfo.listMaxPlayerPerRound;
            serverDataModel.isTutorialWithBot = res.tutorialInfo.isTutorialWithBot;
            // Replaces the local map cache when it is empty or the server version differs from the
            // cached one; otherwise the older cached lists stay even if the server sends new ones.
            if (dataModel.localDataModel.listMapId == null || dataModel.localDataModel.listMapId.Count == 0 || res.version != dataModel.localDataModel.version) {
                CommonLog.Log("Chưa cache listMapId, cache lại nào");
                dataModel.localDataModel.listMapId = serverDataModel.listMapId;
            }

            // The version is stored after the comparison above, so a later load with the same
            // version keeps the cache.
            dataModel.localDataModel.version = res.version;
            SaveDataLocal();
            OnLoadServerDataSuccess(serverDataModel);
        }, error => {
            CommonLog.LogError("GetTutorialBattle Fail " + error.Code + "_" + error.Message);
            OnLoadServerDataFail((WSErrorCode) error.Code);
        });
    }

    public override void ProccessWhenOutOfRetry() {
    }

    public List<BotInfo> ListTutBotInfo => dataModel.serverDataModel.listBotInfo;
    public List<int> ListMaxPlayerPerRound => dataModel.serverDataModel.listMaxPlayerPerRound;

    public int GetBotTutAmount() {
        // The first section's bot amount applies while the battle count is below the first-section
        // threshold; otherwise the second section's amount applies.
        return IsInFirstSectionTutorial() ? dataModel.serverDataModel.tutorial1BotAmount : dataModel.serverDataModel.tutorial2BotAmount;
    }

    public List<TutorialBattleInfo> GetListMapTut() {
        try {
            // Prefers the cached lists and falls back to the server lists only when the cache is
            // null or empty.
            if (dataModel.localDataModel.listMapId == null || dataModel.localDataModel.listMapId.Count == 0) {
                CommonLog.Log("GetListMapTut from server data model");
                return dataModel.serverDataModel.listMapId[_mainPlayerDataAsset.BattleCount];
            } else {
                CommonLog.Log("GetListMapTut from cache data model");
                return dataModel.localDataModel.listMapId[_mainPlayerDataAsset.BattleCount];
            }
        }
        catch {
            CommonLog.LogError("GetListMapTut is error: " + _mainPlayerDataAsset.BattleCount);
            List<TutorialBattleInfo> defaultMapTut = new List<TutorialBattleInfo>();
            defaultMapTut.Add(new TutorialBattleInfo() {mapId = 200, mapDifficulty = 1});
            defaultMapTut.Add(new TutorialBattleInfo() {mapId = 600, mapDifficulty = 1});
            defaultMapTut.Add(new TutorialBattleInfo() {mapId = 400, mapDifficulty = 1});
            return defaultMapTut;
        }
    }

    public bool IsInFirstSectionTutorial() {
        // E.g. with the default threshold of 2, battle counts 0 and 1 are in the first section.
        return _mainPlayerDataAsset.BattleCount < dataModel.serverDataModel.tutorialFirstSectionBattleCount;
    }

    public bool IsInSecondSectionTutorial() {
        // This check doesn't exclude the first section: with thresholds 2 and 5, battle count 1
        // passes both checks.
        return _mainPlayerDataAsset.BattleCount < dataModel.serverDataModel.tutorialSecondSectionBattleCount;
    }

    public bool IsUseGhostBot() {
        return dataModel.serverDataModel.isTutorialWithBot;
    }
}

[Serializable]
public struct TutorialDataModel : ICustomDefaultable<TutorialDataModel> {
    /// <summary>
    /// Local progress saved by SaveDataLocal; version holds the server version that came with the
    /// cached map lists.
    /// </summary>
    public int version;
    public TutorialStep step;
    public int subStep;
    public List<List<TutorialBattleInfo>> listMapId;

    public bool IsEmpty() {
        return step == TutorialStep.None;
    }

    public TutorialDataModel SetDefault() {
        step = TutorialStep.None;
        subStep = 0;
        listMapId = null;
        // A version of -1 makes any other server version refresh the map cache.
        version = -1;
        return this;
    }

    [Serializable]
    public enum TutorialStep {
        None,
        TutorialSceneDone,
        Battle1Done,
        IntroduceLobby,
        ChangeName,
        Lobby,
        EndTutorial
    }
}

[Serializable]
public struct TutorialServerDataModel : ICustomDefaultable<TutorialServerDataModel> {
    public List<List<TutorialBattleInfo>> listMapId;
    public int tutorialFirstSectionBattleCount;
    public int tutorialSecondSectionBattleCount;
    public int tutorial1BotAmount;
    public int tutorial2BotAmount;
    public List<BotInfo> listBotInfo;
    public List<int> listMaxPlayerPerRound;
    public bool isTutorialWithBot;

    public bool IsEmpty() {
        return listBotInfo == null || listBotInfo.Count == 0;
    }

    /// <summary>
    /// Defaults used before a server response; with the empty map list and no cache, GetListMapTut
    /// falls into its fixed list.
    /// </summary>
    public TutorialServerDataModel SetDefault() {
        listMapId = new List<List<TutorialBattleInfo>>();
        tutorialFirstSectionBattleCount = 2;
        tutorialSecondSectionBattleCount = 5;
        tutorial1BotAmount = 19;
        tutorial2BotAmount = 23;
        listBotInfo = new List<BotInfo>();
        isTutorialWithBot = false;
        return this;
    }
}
