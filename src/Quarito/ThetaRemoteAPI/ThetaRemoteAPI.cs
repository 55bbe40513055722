/*
 * Builds a Get request on the remote service URL and passes the deserialized RemoteDataResponse or
 * the error to the callbacks.
 */
using System;
using Quarito.Internal;

namespace Quarito.ThetaRemoteAPI
{
    public static class ThetaRemoteAPI
    {
        public static void GetRemoteConfig(Action<RemoteDataResponse> result, Action<QuaritoResponseError> error)
        {
            var requestCommon = new QuaritoRequestCommon(QuaritoUnityHttp.Settings.RemoteServiceURL).Get();
            SingletonSO<QuaritoUnityHttp>.Instance.MakeAPI<RemoteDataResponse>(requestCommon, result, error);
        }
    }
}
