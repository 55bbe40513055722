using System;
using UnityEngine;
using Microsoft.Win32;
using Quarito;


[CreateAssetMenu(fileName = "DeviceDataAsset", menuName = "Data/DeviceDataAsset")]
public class DeviceDataAsset : RealTimeLoadData<DeviceDataModel>
{
    public string DeviceId
    {
        get
        {
            if (MonoSingleton<NewAdminManager>.IsAlive && MonoSingleton<NewAdminManager>.Instance.IsMultipleAccount)
            {
                dataModel.deviceId = Utils.GetRandomString();
            }

            return dataModel.deviceId;
        }
    }

    public void SetDeviceId(string deviceId)
    {
        dataModel.deviceId = deviceId;
    }

    public override void CheckAndLoadDataRealTime()
    {
        
            InitDeviceId();
        
        
        base.CheckAndLoadDataRealTime();
    }

    void InitDeviceId()
    {
        string realDeviceId = SystemInfo.deviceUniqueIdentifier.ToString();

        #if UNITY_STANDALONE_WIN
            
            string productUUID = GetCSProductUUID();
            string machineGuid = GetMachineGUID();

            if (!string.IsNullOrEmpty(productUUID) && !string.IsNullOrEmpty(machineGuid))
            {
                realDeviceId = "PC_" + Utils.Hash(productUUID + machineGuid, "<DEVICE_ID_HASH_KEY>");
            }
            else
            {
                realDeviceId = "PC_" + realDeviceId;
            }
        
        #endif

        dataModel.deviceId = realDeviceId;
    }

    private string GetCSProductUUID()
    {
        try
        {
            string value = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SYSTEM\\HardwareConfig", "LastConfig", string.Empty);
            CommonLog.Log("CSProductUUID " + value);
            return value;
        }
        catch (Exception ex)
        {
            CommonLog.LogError("ERRRRRR EXCEPTION GetCSProductUUID" + ex?.ToString());
            return string.Empty;
        }
    }

    private string GetMachineGUID()
    {
        try
        {
            string value = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Cryptography",
                "MachineGuid", string.Empty);
            CommonLog.Log("MachineGUID " + value);
            return value;
        }
        catch (Exception ex)
        {
            CommonLog.LogError("ERRRRRR EXCEPTION GetMachineGUID " + ex?.ToString());
            return string.Empty;
        }

        
    }
}

[Serializable]
public struct DeviceDataModel : ICustomDefaultable<DeviceDataModel>
{
    public string deviceId;

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(deviceId);
    }

    public DeviceDataModel SetDefault()
    {
        deviceId = string.Empty;
        return this;
    }
}
