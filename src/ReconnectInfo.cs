/*
 * Holds what is needed to rejoin a Quantum game after a lost connection: the user id and region,
 * the runtime config, and a serialized snapshot of the last verified frame with the time it was
 * taken. CanReconnect depends on a stored user id and a short elapsed time, and Reset clears just
 * those two values.
 */
using System;
using Photon.Realtime;
using UnityEngine;

[CreateAssetMenu(fileName = "ReconnectInfo", menuName = "Data/ReconnectInfo")]
public class ReconnectInfo : ScriptableObject
{
    /// <summary>
    /// Measured in the same units as GetTimestampSecond and compared against the time stored by
    /// SaveFastReconnectInfo.
    /// </summary>
    public static int MAX_FAST_RECONNECT_TIME_OUT = 30;
    [SerializeField]
    string userId;
    [SerializeField]
    CloudRegionCode regionCode;
    [SerializeField]
    byte[] frameData;
    [SerializeField]
    int frameNumber;
    [SerializeField]
    private int timeLostConnection;
    [SerializeField]
    Quantum.RuntimeConfig cachedRuntimeConfig;

    public byte[] FrameData => frameData;
    public int FrameNumber => frameNumber;
    public string UserId => userId;
    public CloudRegionCode RegionCode => regionCode;
    public Quantum.RuntimeConfig CachedRuntimeConfig => cachedRuntimeConfig;
    public int TimeLostConnection => timeLostConnection;

    public bool CanReconnect()
    {
        if(String.IsNullOrEmpty(userId))
        {
            return false;
        }
        // Example: if the connection was lost at 1000 and it is now 1025, the gap is 25, which is
        // within 30. At 1031 the gap is 31 and reconnecting is refused.
        return Quarito.Utils.GetTimestampSecond() - timeLostConnection <= MAX_FAST_RECONNECT_TIME_OUT;
    }

    public void Reset()
    {
        // Frame data, frame number, region and runtime config keep their last values here.
        userId = "";
        timeLostConnection = 0;
    }

    public void SaveCacheInfoConnect(string userId, CloudRegionCode regionCode)
    {
        this.userId = userId;
        this.regionCode = regionCode;
    }

    public void SaveCachedRuntimeConfig(Quantum.RuntimeConfig in_cachedRuntimeConfig)
    {
        cachedRuntimeConfig = in_cachedRuntimeConfig;
    }

    public void SaveFastReconnectInfo()
    {
        try
        {
            // When no game is running, nothing is recorded, and the previous snapshot and time
            // stay in place.
            if (QuantumRunner.Default == null || QuantumRunner.Default.Game == null)
            {
                return;
            }
            // The time is written before serialization, so if serialization throws, the new time
            // stays paired with the older frame data.
            timeLostConnection = Quarito.Utils.GetTimestampSecond();
            frameData = QuantumRunner.Default.Game.Frames.Verified.Serialize(Photon.Deterministic.DeterministicFrameSerializeMode.Blit);
            frameNumber = QuantumRunner.Default.Game.Frames.Verified.Number;

        }
        catch (Exception e)
        {
            CommonLog.LogError("SaveFastReconnectInfo " + e.Message + "\n" + e.StackTrace);
        }
    }

   
}
