/*
 * Static client calls to the game's backend. Each request method builds a QuaritoRequestCommon
 * from a base URL in QuaritoUnityHttp.Settings plus a path, sets the verb and the body or query,
 * and hands it to QuaritoUnityHttp.Instance.MakeAPI, which reports through the result or error
 * callback. Cosmetics and the nickname, avatar and avatar frame calls use DataServiceURL;
 * everything else uses ThetanRivalsServiceURL. Only the four Admin methods pass AuthType.ADMIN;
 * the rest take MakeAPI's default auth. Hash is the one method that sends no request.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using Quarito.Internal;
using Application = UnityEngine.Application;
using Random = UnityEngine.Random;

namespace Quarito.ThetaDataAPI
{
    public static partial class ThetaDataAPI
    {
        /// <summary>
        /// Posts the request object as the body, and result receives a
        /// List&lt;InventoryItemData&gt;. error defaults to null, so callers may omit it.
        /// </summary>
        public static void AdminAddItemInventory(AdminAddItemInventoryRequest request,
            Action<List<InventoryItemData>> result, Action<QuaritoResponseError> error = null)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/inventory/admin/send")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.ADMIN);
        }

        /// <summary>
        /// Wraps userId and trophy in an AdminAddTrophyRequest and posts it with admin auth. The
        /// reply is passed on as an untyped object.
        /// </summary>
        public static void AdminAddTrophy(string userId, int trophy, Action<object> result,
            Action<QuaritoResponseError> error)
        {
            var request = new AdminAddTrophyRequest
            {
                userId = userId,
                trophy = trophy
            };
            var rc = new QuaritoRequestCommon(
                    QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/ranking-reward/admin/updatetrophy")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.ADMIN);
        }

        /// <summary>
        /// battleCount is sent under the field name battle, while trophySearch keeps its name in
        /// the AdminSetMatchInfoRequest body.
        /// </summary>
        public static void AdminChangeBattleCount(string userId, int battleCount, int trophySearch,
            Action<object> result, Action<QuaritoResponseError> error)
        {
            var request = new AdminSetMatchInfoRequest
            {
                userId = userId,
                battle = battleCount,
                trophySearch = trophySearch
            };
            var rc = new QuaritoRequestCommon(
                    QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/battle-reward/admin/setfindmatchinfo")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.ADMIN);
        }

        /// <summary>
        /// The body is an anonymous object, so its JSON field name comes from the property name
        /// userId.
        /// </summary>
        public static void AdminUnlockAllMinion(string userId, Action<object> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion/admin/unlock")
                .Post(QuaritoRequestBody.From(new { userId = userId }));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.ADMIN);
        }

        /// <summary>
        /// Posts the finished battle's BattleEndModel, and the reply arrives as a
        /// BattleEndRewardModel.
        /// </summary>
        public static void GetBattleEndReward(BattleEndModel req, Action<BattleEndRewardModel> response,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/battle-reward/battleend")
                .Post(QuaritoRequestBody.From(req));
            
            QuaritoUnityHttp.Instance.MakeAPI(rc, response, error);
        }
        
#region ClientAppVersioning
        public static void CheckNewVersion(Action<CheckVersionResponse> result, Action<QuaritoResponseError> error)
        {
            // Sends the running build's Application.version as the field v. The request's
            // properties become query parameters through GetProperties and GetQuery.
            CheckVersionRequest request = new CheckVersionRequest
            {
                v = Application.version
            };
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL +
                                              "/ingame/version")
                .GetQuery(request.GetProperties());
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }
        
#endregion


#region Cosmetic

        /// <summary>
        /// Reads from DataServiceURL, and error defaults to null. The caller's request model
        /// becomes query parameters, and the reply fills a CosmeticProfileConfig.
        /// </summary>
        public static void GetCosmeticProfileConfig(GetCosmeticProfileConfigRequestModel request, Action<CosmeticProfileConfig> result, Action<QuaritoResponseError> error = null)
        {
            
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.DataServiceURL + "/cosmetics/config")
                .GetQuery(request.GetProperties());
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }
        
        public static void GetUserCosmeticProfileItems(Action<List<CosmeticProfileItem>> result, Action<QuaritoResponseError> error = null)
        {
            // full is fixed to true, so callers cannot change it.
            GetUserCosmeticProfileItemsRequestModel requestModel = new GetUserCosmeticProfileItemsRequestModel()
            {
                full = true,
            };
            
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.DataServiceURL + "/cosmetics/user")
                .GetQuery(requestModel.GetProperties());
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Applies SHA-256 to the UTF-8 bytes of input followed by key and returns lowercase hex.
        /// The 32 hash bytes become 64 characters, and the x2 format prints a byte 0x0A as 0a.
        /// </summary>
        public static string Hash(string input, string key)
        {
            var sha256 = SHA256.Create();
            var hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(input + key));
            var sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("x2"));
            }
            return sb.ToString();
        }

#endregion Cosmetic


        /// <summary>
        /// A plain GET with no query; the reply fills an InventoryVersionConfig.
        /// </summary>
        public static void GetInventoryConfig(Action<InventoryVersionConfig> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/inventory/configs")
                .Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Fetches the user's inventory with a plain GET; the reply fills InventoryServerData.
        /// </summary>
        public static void GetInventoryData(Action<InventoryServerData> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/inventory").Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// The box type is posted as the boxType field of an anonymous object. The reply is the
        /// list of rewards granted, each a SystemRewardData.
        /// </summary>
        public static void CallOpenBox(BoxType boxType, Action<List<SystemRewardData>> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/rivals-box/openbox")
                .Post(QuaritoRequestBody.From(new { boxType = boxType }));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// The reply fills RankingRewardConfigsResponseModel, whose rewardArr
        /// GetLatestPassedMileStoneByTrophy searches by trophy count.
        /// </summary>
        public static void GetRankingRewardConfig(RankingRewardConfigRequestModel request,
            Action<RankingRewardConfigsResponseModel> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/ranking-reward/configs")
                .GetQuery(request.GetProperties());
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Fetches the user's trophy count and claimed reward ids into a
        /// UserRankingRewardDataModel.
        /// </summary>
        public static void GetUserRankingRewardData(Action<UserRankingRewardDataModel> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL +
                                              "/ranking-reward")
                .Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        public static void ClaimRankingReward(int mileStoneId, Action<SystemRewardData> result,
            Action<QuaritoResponseError> error)
        {
            // The milestone id is sent under the field name rewardId.
            ClaimRankingRewardRequestModel request = new ClaimRankingRewardRequestModel()
            {
                rewardId = mileStoneId
            };
            var rc = new QuaritoRequestCommon(
                    QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/ranking-reward/claimreward")
                .Post(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }
        
#region TUTORIAL

        public static void GetTutorialBattleInfo(Action<TutorialBattle> result,
            Action<QuaritoResponseError> error)
        {
            // The tutorial battle info is read from config/findmatchconfig.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/config/findmatchconfig")
                .Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

#endregion

#region Profile
        public static void GetUserProfile(Action<MainPlayerProfile> result, Action<QuaritoResponseError> error)
        {
            // No HTTP verb is set on this request, unlike the other calls here, so it uses
            // whatever default QuaritoRequestCommon has.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/profile");
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }
#endregion

#region Minion

        public static void GetMinionConfig(Action<MinionServerConfigResponse> result,
            Action<QuaritoResponseError> error)
        {
            // Minion configs, the user's minions and the selected minion are each fetched with a
            // plain GET on ThetanRivalsServiceURL.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion/configs")
                .Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        public static void GetUserMinions(Action<GameFeatures.Common.MinionData.UserListMinionServerData> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion").Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        public static void GetSelectedMinion(Action<GameFeatures.Common.MinionData.MinionDataModel> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion/selected")
                .Get();
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Only minionDataModel.Id is read from the model; none of its other data goes into the
        /// body.
        /// </summary>
        public static void ChangeSelectedMinion(GameFeatures.Common.MinionData.MinionDataModel minionDataModel,
            Action<GameFeatures.Common.MinionData.MinionDataModel> result, Action<QuaritoResponseError> error)
        {
            // This body is serialized to a JSON string first and that string is passed to
            // QuaritoRequestBody.From, unlike the other POSTs, which pass the object directly.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion/select")
                .Post(QuaritoRequestBody.From(JsonConvert.SerializeObject(new { minionId = minionDataModel.Id })));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        public static void EvolveMinionWithCosmetic(GameFeatures.Common.MinionData.MinionDataModel minionDataModel, int cosmeticId, Action<GameFeatures.Common.MinionData.MinionDataModel> result, Action<QuaritoResponseError> error)
        {
            // Sends the minion's Id and cosmeticId as a pre-serialized JSON string, the same way
            // ChangeSelectedMinion sends its body. The returned minion model comes back in result.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.ThetanRivalsServiceURL + "/minion/evolve")
                .Post(QuaritoRequestBody.From(JsonConvert.SerializeObject(new { minionId = minionDataModel.Id, cosmeticId = cosmeticId })));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

#endregion
        
#region Name and Avatar

        public static void ChangeName(ThetaAuthAPI.ChangeNameRequestModel request,
            Action<ThetaAuthAPI.ChangeNameResponseModel> result, Action<QuaritoResponseError> error)
        {
            // Nickname, avatar and avatar frame changes go to DataServiceURL as PUT requests.
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.DataServiceURL + "/profile/nickname");
            // Put is applied in its own statement and its return value is dropped, so the request
            // sent is rc as Put left it.
            rc.Put(QuaritoRequestBody.From(request));

            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        public static void ChangeAvatar(ThetaAuthAPI.ChangeAvatarRequestModel request,
            Action<ThetaAuthAPI.ChangeAvatarResponseModel> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.DataServiceURL + "/profile/avatar");
            rc.Put(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

        /// <summary>
        /// Follows the same PUT pattern as ChangeName and ChangeAvatar, targeting
        /// profile/avatarFrame.
        /// </summary>
        public static void ChangeAvatarFrame(ThetaAuthAPI.ChangeAvatarFrameRequestModel request,
            Action<ThetaAuthAPI.ChangeAvatarFrameResponseModel> result, Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.DataServiceURL + "/profile/avatarFrame");

            rc.Put(QuaritoRequestBody.From(request));
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error);
        }

#endregion
    }
}
