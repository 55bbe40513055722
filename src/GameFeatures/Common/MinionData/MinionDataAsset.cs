using System.Collections.Generic;
using Core.Asset;
using UnityEngine;
using Quarito.ThetaDataAPI;

namespace GameFeatures.Common.MinionData
{
    /// <summary>
    /// The heroes the player owns, loaded from the server at each start; the models handed out carry
    /// the skin's local data from the skin config.
    /// </summary>
    [CreateAssetMenu(fileName = "MinionDataAsset", menuName = "Data/MinionDataAsset")]
    public class MinionDataAsset : ServerData<UserListMinionServerData>
    {
        [SerializeField] private SkinConfig skinConfig;
        [SerializeField] private GameEventChangeMinionDataSO changeMinionDataEventSO;

        #region PUBLIC

        public override void ProccessWhenOutOfRetry()
        {
            CommonLog.LogError($"{nameof(MinionDataAsset)} could not load the heroes: {ServerDataLoader.LastErrorCode}");
        }

        /// <summary>
        /// A new list in the server's order, so callers may change it freely.
        /// </summary>
        public List<MinionDataModel> GetListMinionModel()
        {
            var listMinion = new List<MinionDataModel>(dataModel.minions.Count);
            foreach (var minion in dataModel.minions)
            {
                listMinion.Add(WithSkinInfo(minion));
            }

            return listMinion;
        }

        public List<MinionDataModel> GetListMinionByRarity(HeroRarity rarity)
        {
            return GetListMinionModel().FindAll(minion => minion.skinInfo.HeroRarity == rarity);
        }

        /// <summary>
        /// An unknown id gives an empty model; check IsEmpty on the result.
        /// </summary>
        public MinionDataModel GetMinionDataById(string minionId)
        {
            int index = IndexOf(minionId);
            if (index < 0)
            {
                return DataCreatorUtils.CreateDefaultInstance<MinionDataModel>();
            }

            return WithSkinInfo(dataModel.minions[index]);
        }

        public int GetMinionsCount()
        {
            return dataModel.minions.Count;
        }

        /// <summary>
        /// The first hero the server lists; an empty model when the player owns none.
        /// </summary>
        public MinionDataModel GetDefaultMinion()
        {
            if (dataModel.minions.Count == 0)
            {
                return DataCreatorUtils.CreateDefaultInstance<MinionDataModel>();
            }

            return WithSkinInfo(dataModel.minions[0]);
        }

        /// <summary>
        /// A hero received as a reward; one already held under the same id is replaced.
        /// </summary>
        public void AddMinion(MinionDataModel minionDataModel)
        {
            if (minionDataModel.IsEmpty())
            {
                return;
            }

            int index = IndexOf(minionDataModel.Id);
            if (index < 0)
            {
                dataModel.minions.Add(minionDataModel);
            }
            else
            {
                dataModel.minions[index] = minionDataModel;
            }
        }

        /// <summary>
        /// Applies an evolve the server accepted: the cosmetic goes in its slot and the hero goes up a
        /// level, as the server did; then the change is raised.
        /// </summary>
        public void EvolveCosmeticForMinion(string minionId, CosmeticAddInType cosmeticType, int cosmeticId)
        {
            int index = IndexOf(minionId);
            if (index < 0)
            {
                CommonLog.LogError($"{nameof(MinionDataAsset)} EvolveCosmeticForMinion: no hero {minionId}");
                return;
            }

            var minion = dataModel.minions[index];
            minion.CosmeticUsing.SetCosmeticID(cosmeticType, cosmeticId);
            minion.Level++;
            dataModel.minions[index] = minion;

            changeMinionDataEventSO.Raise(new ChangeMinionDataEventArg
            {
                minionId = minionId,
                minionDataModel = WithSkinInfo(minion)
            });
        }

        /// <summary>
        /// A hero with an NFT id counts as an NFT. False while the heroes are not loaded.
        /// </summary>
        public bool TryCountNFTAndNonNFT(out int nftCount, out int nonNftCount)
        {
            nftCount = 0;
            nonNftCount = 0;
            foreach (var minion in dataModel.minions)
            {
                if (string.IsNullOrEmpty(minion.NFTId))
                {
                    nonNftCount++;
                }
                else
                {
                    nftCount++;
                }
            }

            return IsDoneLoadData();
        }

        #endregion

        #region PROTECTED

        protected override void CallServerToLoadData()
        {
            ThetaDataAPI.GetUserMinions(
                (result) =>
                {
                    // A missing list reads as no heroes.
                    if (result.IsEmpty())
                    {
                        result = result.SetDefault();
                    }

                    OnLoadServerDataSuccess(result);
                },
                (error) =>
                {
                    CommonLog.LogError($"{nameof(MinionDataAsset)} CallServerToLoadData is error: {(WSErrorCode)error.Code}");
                    OnLoadServerDataFail((WSErrorCode)error.Code);
                });
        }

        #endregion

        #region PRIVATE

        private int IndexOf(string minionId)
        {
            if (string.IsNullOrEmpty(minionId))
            {
                return -1;
            }

            return dataModel.minions.FindIndex(minion => minion.Id == minionId);
        }

        /// <summary>
        /// The skin data is read at each call, so it carries the server config once that is applied.
        /// </summary>
        private MinionDataModel WithSkinInfo(MinionDataModel minion)
        {
            minion.skinInfo = skinConfig.GetSkinInfo(minion.SkinId);
            return minion;
        }

        #endregion
    }
}
