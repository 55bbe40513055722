/*
 * Sends one analytics event as a POST, with the request model as its body, to the event path of
 * the configured analytics URL.
 */
using System;
using Quarito.Internal;

namespace Quarito.ThetaAnalyticAPI
{
    /// <summary>
    /// The analytics service's call: one signed event.
    /// </summary>
    public static class ThetaAnalyticAPI
    {
        public static void LogEventAnalyticPC(AnalyticPCRequestModel request, Action<object> result,
            Action<QuaritoResponseError> error)
        {
            var rc = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.AnalyticServiceURL + "/event")
                .Post(QuaritoRequestBody.From(request));
            // The request goes out with no sign-in token, and result and error are passed on
            // unchanged.
            QuaritoUnityHttp.Instance.MakeAPI(rc, result, error, AuthType.NONE);
        }
    }
}
