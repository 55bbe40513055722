/*
 * Uses the send-code panel to link the entered email to this device. The code from the input field
 * is parsed as an integer. Once device data has loaded, the link request is sent, and a sync event
 * is raised on success or a localized error is shown on failure.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using Quarito.ThetaAuthAPI;
using TMPro;

public class PURegisterAccountSetting : PUSendCodeBase
{
    [SerializeField] private DeviceDataAsset deviceDataAsset;
    [SerializeField] private AccessTokenDataAsset accessTokenData;
    [SerializeField] private GameEventVoidSO syncDataEventSO;

    protected override bool IsCreateNewAccount()
    {
        return true;
    }

    protected override void OnClickMainAction()
    {
        base.OnClickMainAction();

        // int.Parse throws on text that is not a whole number, and in that case LinkAccount is
        // never called.
        int code = int.Parse(ifCode.text);
        this.LinkAccount(code);
    }

    private async void LinkAccount(int code)
    {
        // The device id is read only after the device data asset reports loaded, so the request
        // never goes out with an unloaded id.
        if (!deviceDataAsset.IsDoneLoadData())
        {
            await UniTask.WaitUntil(() => deviceDataAsset.IsDoneLoadData());
        }

        string deviceId = deviceDataAsset.DeviceId;
        var registerModel = new CreateAccountRequestModel()
        {
            email = this.ifEmail.text,
            code = code,
            deviceId = deviceId
        };

        Quarito.ThetaAuthAPI.ThetaAuthAPI.LinkAccount(
            registerModel,
            result =>
            {
                // Both callbacks call SetActiveBtnProcess(false), so the button state resets
                // whether the link succeeds or fails.
                this.SetActiveBtnProcess(false);

                this.syncDataEventSO.Raise();
            },
            error =>
            {
                string localizedStr = ErrorCodeHandler.GetErrorLocalizedString(error.Code);
                this.OnSetTextError(localizedStr);
                this.SetActiveBtnProcess(false);
            }
        );
    }
}
