/*
 * Holds the main player's server profile and locally saved minion selection, and keeps the lobby
 * in step when the selection changes. The profile is fetched once the access token is ready. A
 * minion is selected either through the server with CallServerSetMinionUsing, which applies it
 * locally only on success, or directly with SetMinionUsing, which saves it and raises the skin,
 * cosmetic-diff and minion-change events. cachedCosmeticUsing records what the lobby was last
 * told, so only cosmetic slots that changed are announced again. The getters read straight from
 * dataModel, except that an admin override can replace the battle count.
 */
using System;
using Core.Asset;
using Core.Proto;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "PlayerDataAsset", menuName = "Data/PlayerDataAsset")]
public class PlayerDataAsset : LocalAndServerData<MainPlayerLocalDataModel, MainPlayerProfile>
{
    [SerializeField] private MinionDataAsset minionDataAsset;
    [SerializeField] private AccessTokenDataAsset accessTokenDataAsset;
    [SerializeField] private AdminDataAsset adminDataAsset;
    /// <summary>
    /// Raised as the last step of SetMinionUsing, carrying the new minion.
    /// </summary>
    [SerializeField] private GameEventMinionSO changeMinionEventSO;

    /// <summary>
    /// Receives one item for the skin and one for each cosmetic slot whose id differs from the
    /// cache.
    /// </summary>
    [SerializeField] private GameEventCosmeticDataItem gameEventLobbyChangeCosmetic;

    /// <summary>
    /// Static, so it is shared by every instance and held outside dataModel. It is written only by
    /// ChangeMainPlayerStatus.
    /// </summary>
    private static PlayerStatus mainPlayerStatus;
    /// <summary>
    /// Cosmetic ids last announced to the lobby. NotifyLobbyChangeCosmetic compares against this
    /// and updates it slot by slot.
    /// </summary>
    private CosmeticData cachedCosmeticUsing;

    #region SERVER DATA - PUBLIC

    public string UserId => dataModel.serverDataModel.userId;
    private AsyncReactiveProperty<string> _userName = null;
    /// <summary>
    /// Creates the property on first read and, on each later read, resets its value from the stored
    /// nickname. Subscribers therefore see a nickname change the next time anyone reads UserName.
    /// </summary>
    public AsyncReactiveProperty<string> UserName
    {
        get
        {
            if (_userName == null)
            {
                _userName = new AsyncReactiveProperty<string>(dataModel.serverDataModel.nickname);
            }
            else
            {
                _userName.Value = dataModel.serverDataModel.nickname;   
            }

            return _userName;
        }
    }

    public string UserCountry => dataModel.serverDataModel.country;
    public string Email => dataModel.serverDataModel.email;
    public string WalletAddress => dataModel.serverDataModel.address;
    public int SkinUsing => dataModel.localDataModel.curUsingMinion.SkinId;
    public int AvatarIdUsed => dataModel.serverDataModel.avatar;

    public int AvatarFrameUsed => dataModel.serverDataModel.avatarFrame;

    public static PlayerStatus MainPlayerStatus => mainPlayerStatus;

    public BattleStatistics BattleStats => dataModel.serverDataModel.battleStats;

    /// <summary>
    /// When the admin asset's IsFakeBattleCount is set, its FakeBattleCount replaces the server
    /// count.
    /// </summary>
    public int BattleCount
    {
        get
        {
            if(adminDataAsset.IsFakeBattleCount)
                return adminDataAsset.FakeBattleCount;
            return dataModel.serverDataModel.battleStats.battleCount;
        }
    }

    public int ChangeNameTickets
    {
        get
        {
            return dataModel.serverDataModel.changeNameTickets;
        }
        // Changes only the in-memory profile; nothing here saves or sends the new value.
        set
        {
            dataModel.serverDataModel.changeNameTickets = value;
        }
    }
    #endregion
    #region COSMETIC_USING

    /// <summary>
    /// All cosmetic ids come from the selected minion's own CosmeticUsing, not from
    /// localDataModel.cosmeticUsing.
    /// </summary>
    public int GlowCosmeticIdUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing.GlowID;

    public int FootprintCosmeticIdUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing.FootprintID;

    public int FlyCraftCosmeticIdUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing.FlyCraftID;

    public int BackBlingCosmeticIdUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing.BackBlingID;

    public int DanceCosmeticIdUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing.DanceID;
    public CosmeticData CosmeticUsing => dataModel.localDataModel.curUsingMinion.CosmeticUsing;
    #endregion
    #region PUBLIC

    /// <summary>
    /// Only the battle count is taken from the reward, and it is overwritten with
    /// reward.battleNumber rather than incremented.
    /// </summary>
    public void ProcessBattleReward(BattleEndRewardModel reward)
    {
        dataModel.serverDataModel.battleStats.battleCount = reward.battleNumber;
    }

    public string GetSelectedMinionId()
    {
        return dataModel.localDataModel.curUsingMinion.Id;
    }

    public string GetSelectedMinionNFTToken()
    {
        return dataModel.localDataModel.curUsingMinion.NFTId;
    }

    public int GetSelectedMinionSkinId()
    {
        return dataModel.localDataModel.curUsingMinion.SkinId;
    }

    public MinionDataModel GetSelectedMinionModel()
    {
        return dataModel.localDataModel.curUsingMinion;
    }

    /// <summary>
    /// Sets the nickname, pushes it to UserName subscribers through the getter and spends one
    /// ticket; for example 2 tickets become 1. Nothing is sent to the server here.
    /// </summary>
    public void ChangeName(string newName)
    {
        dataModel.serverDataModel.nickname = newName;
        this.UserName.Value = newName;
        dataModel.serverDataModel.changeNameTickets--;
    }
    
    /// <summary>
    /// The minion is applied locally and onDone is called only when the server accepts the change.
    /// On failure, local state is unchanged and onError receives the code. Either callback may be
    /// null.
    /// </summary>
    public void CallServerSetMinionUsing(MinionDataModel minionWantToChange, Action onDone, Action<WSErrorCode> onError)
    {
        ThetaDataAPI.ChangeSelectedMinion(minionWantToChange, (result) =>
            {
                SetMinionUsing(minionWantToChange);
                onDone?.Invoke();
            },
            (error) =>
            {
                onError?.Invoke((WSErrorCode)error.Code);
            });
    }

    /// <summary>
    /// The minion is stored and saved first, so listeners raised afterwards read the new one. Then
    /// come the lobby skin item, the cosmetic diffs and finally the minion-change event.
    /// </summary>
    public void SetMinionUsing(MinionDataModel minionWantToChange)
    {
        dataModel.localDataModel.curUsingMinion = minionWantToChange;
        SaveDataLocal();
        NotifyLobbyChangeMinion(minionWantToChange);
        NotifyLobbyChangeCosmetic(minionWantToChange);
        changeMinionEventSO.Raise(minionWantToChange);
    }
    /// <summary>
    /// CosmeticID is a ushort, so a larger skin id wraps in the default unchecked context; for
    /// example 70000 becomes 4464.
    /// </summary>
    public void NotifyLobbyChangeMinion(MinionDataModel newMinionData)
    {
        LobbyCosmeticDataItem lobbyCosmeticDataItem = new LobbyCosmeticDataItem()
        {
            Type = CosmeticAddInType.Skin,
            CosmeticID = (ushort)newMinionData.SkinId
        };
        gameEventLobbyChangeCosmetic.Raise(lobbyCosmeticDataItem);
    }

    public void NotifyLobbyChangeCosmetic(MinionDataModel newMinionData)
    {
        // Each CosmeticAddInType except None is compared with the cache. A slot cached as 3 and
        // now 7 raises one item with the encrypted id and sets the cache to 7; a slot still at 7
        // raises nothing.
        foreach (CosmeticAddInType type in Enum.GetValues(typeof(CosmeticAddInType)))
        {
            if(type == CosmeticAddInType.None)
                continue;
            int id = cachedCosmeticUsing.GetCosmeticID(type);
            int newID = newMinionData.CosmeticUsing.GetCosmeticID(type);
            if(id != newID)
            {
                LobbyCosmeticDataItem lobbyCosmeticDataItem = new LobbyCosmeticDataItem()
                {
                    Type = type,
                    CosmeticID = LobbyCosmeticIdEncrypter.Encrypt(type, newID)
                };
                gameEventLobbyChangeCosmetic.Raise(lobbyCosmeticDataItem);
                cachedCosmeticUsing.SetCosmeticID(type, newID);
            }
        }
    }

    #endregion
    #region PROTECTED

    /// <summary>
    /// Waits first until the token asset has loaded, then until its token is valid, with no
    /// timeout, before asking for the profile.
    /// </summary>
    protected override async void CallServerToLoadData()
    {
        await UniTask.WaitUntil(accessTokenDataAsset.IsDoneLoadData);
        await UniTask.WaitUntil(accessTokenDataAsset.IsTokenStringValid);
        ThetaDataAPI.GetUserProfile(
            (result) =>
            {
                // The success path stores the profile through the base class; failures go to
                // OnLoadServerDataFail with the code.
                OnLoadServerDataSuccess(result);
                CommonLog.Log($"{nameof(PlayerDataAsset)} " + $"{dataModel.serverDataModel.userId}");
            },
            (error) =>
            {
                OnLoadServerDataFail((WSErrorCode)error.Code);
            }
        );
    }
    
    public override void ProccessWhenOutOfRetry()
    {
    }

    #endregion

    #region PRIVATE

    /// <summary>
    /// Updates for any minion other than the selected one are ignored. For the selected one, the
    /// local copy is replaced, cosmetic changes are announced and the data is saved. No skin item
    /// or changeMinionEventSO raise happens here, unlike in SetMinionUsing.
    /// </summary>
    public void HandleChangeMinionData(ChangeMinionDataEventArg eventData)
    {
        MinionDataModel curUsingID = dataModel.localDataModel.curUsingMinion;
        if (curUsingID.Id != eventData.minionId)
        {
            return;
        }

        //change cur using to new Data

        dataModel.localDataModel.curUsingMinion = eventData.minionDataModel;
        NotifyLobbyChangeCosmetic(eventData.minionDataModel);
        SaveDataLocal();
    }

    /// <summary>
    /// If the stored minion is found in minion data, its fresh data is applied through
    /// SetMinionUsing. If the lookup returns an empty id, the default minion is requested from the
    /// server. When the stored id is empty, validMinion stays the default instance, so whether the
    /// fallback runs depends on that instance's Id.
    /// </summary>
    public void CheckCurUsingMinionIsValid()
    {
        MinionDataModel curUsingID = dataModel.localDataModel.curUsingMinion;
        MinionDataModel validMinion = DataCreatorUtils.CreateDefaultInstance<MinionDataModel>();

        //if null -> cur minion is default -> not check
        if (!string.IsNullOrEmpty(curUsingID.Id))
        {
            validMinion = minionDataAsset.GetMinionDataById(curUsingID.Id);
            if (!string.IsNullOrEmpty(validMinion.Id))    //if data change -> cur minion is not valid anymore -> set new data
            {
                SetMinionUsing(validMinion); //notify game cur minion was change
            }
        }

        if (string.IsNullOrEmpty(validMinion.Id))
        {
            // With null callbacks, a success still applies the default minion locally through
            // CallServerSetMinionUsing, while a failure changes nothing and the error is dropped.
            CallServerSetMinionUsing(minionDataAsset.GetDefaultMinion(), null, null);
        }
    }

    #endregion

    /// <summary>
    /// PartyId is filled with the user id, the same as PlayerId. The skin and cosmetics come from
    /// the selected minion.
    /// </summary>
    public PlayerInfoMatchProto ParseToPlayerMatchProto()
    {
        var curUsingMinion = dataModel.localDataModel.curUsingMinion;
        var cosmeticUsing = curUsingMinion.CosmeticUsing;

        return new PlayerInfoMatchProto()
        {
            PartyId = UserId,
            PlayerId = UserId,
            Skin = SkinUsing,
            PlayerName = dataModel.serverDataModel.nickname,
            CosmeticUsing = new CosmeticUsingProto()
            {
                BackBling = cosmeticUsing.BackBlingID,
                FlyCraft = cosmeticUsing.FlyCraftID,
                Dance = cosmeticUsing.DanceID,
                Glow = cosmeticUsing.GlowID,
                Footprint = cosmeticUsing.FootprintID
            },
        };
    }

    public static void ChangeMainPlayerStatus(PlayerStatus newPlayerStatus)
    {
        mainPlayerStatus = newPlayerStatus;
    }
}
