using System.Collections.Generic;
using Core.Proto;
using Quarito;
using UnityEngine;

/// <summary>
/// The loading screen of a tutorial battle (the first one after the tutorial scene, and those Play
/// leads to while the tutorial lasts): it makes the match offline, the player and the tutorial's
/// bots on the tutorial's maps for the player's battle count, then loads the round as any other,
/// with no Photon room.
/// </summary>
public class LoadingGameTutorialSceneController : LoadingGameSceneController
{
    [SerializeField] private TutorialDataAsset tutorialDataAsset;

    protected override void Awake()
    {
        SetUpTutorialMatch();
        base.Awake();
        LoadingGameSceneName = Constant.SCENE_LOADING_GAME_TUTORIAL;
    }

    public override void UnloadOldScene()
    {
        RealUnloadOldScene(Constant.SCENE_LOADING_GAME_TUTORIAL);
    }

    private void SetUpTutorialMatch()
    {
        MonoSingleton<PhotonManager>.Instance.IsOfflineMode = true;
        var userId = mainPlayerDataAsset.UserId;
        var people = new List<RoomPlayerData>
        {
            new RoomPlayerData
            {
                playerData = new PlayerFindMatchModel { userId = userId, userName = mainPlayerDataAsset.UserName.Value, skin = mainPlayerDataAsset.GetSelectedMinionSkinId() },
                playerType = PlayerType.Human,
                playerInRoomType = PlayerInRoomType.Player,
            }
        };
        var bots = tutorialDataAsset.ListTutBotInfo;
        for (int i = 0; i < tutorialDataAsset.GetBotTutAmount() && bots.Count > 0; i++)
        {
            var bot = bots[i % bots.Count];
            people.Add(new RoomPlayerData
            {
                playerData = new PlayerFindMatchModel
                {
                    userId = "tutorial-bot-" + i, userName = bot.userName, skin = bot.skinId, minionLevel = bot.heroLevel,
                    glowCosmeticID = bot.glow, footprintCosmeticID = bot.footPrint, danceCosmeticID = bot.dance,
                    backBlingCosmeticID = bot.backBling, flycraftCosmeticID = bot.flyCraft,
                },
                playerType = PlayerType.Bot,
                playerInRoomType = PlayerInRoomType.Player,
            });
        }

        matchFoundDataAsset.SetDataMatchFound(new MatchFoundDataModel
        {
            roomID = $"tutorial-{userId}-{Utils.GetTimestampSecond()}",
            listGame = tutorialDataAsset.GetListMapTut().ConvertAll(map => new GameDataModel
                { mapId = map.mapId, gameDifficulty = ((MapDifficultyEnum)map.mapDifficulty).ToQuantumDifficulty() }),
            peopleInRoom = people,
            listUserIdExpectedInRound = new List<string> { userId },
            listMaxPlayerPerRound = new List<int>(tutorialDataAsset.ListMaxPlayerPerRound),
        });
        matchFoundDataAsset.IsRealMatch = false;
    }
}
