/*
 * Builds a request to the leaderboard service's "/leaderboard" path from the request model's
 * properties and sends it through the shared QuaritoUnityHttp singleton with AuthType.TOKEN,
 * passing the typed response or the error to the callbacks.
 */
using System;
using Quarito.Internal;

namespace Quarito.ThetaLeaderboardAPI
{
    public static class ThetaLeaderboardAPI
    {
        public static void GetLeaderboardData(GetLeaderboardDataRequestModel reqModel,
            Action<GetLeaderboardDataResponseModel> onSuccess, Action<QuaritoResponseError> onError)
        {
            QuaritoRequestCommon requestCommon = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.LeaderBoardServiceURL + "/leaderboard")
                .GetQuery(Utils.GetProperties(reqModel));
            SingletonSO<QuaritoUnityHttp>.Instance.MakeAPI(requestCommon, onSuccess, onError, AuthType.TOKEN);
        }

    }
}
