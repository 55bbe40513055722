/*
 * Tracks the measured ping for each cloud region and picks the regions with the lowest ping. In
 * normal mode, UpdatePing keeps a running average that waits out outlier samples until enough of
 * them collect to reset the average. In check mode, it reports whether the last three high samples
 * average above the playable limit. RegionDataAsset sorts these records to return the best
 * regions.
 */
using System;
using System.Collections.Generic;
using Core.Asset;
using Core.NetworkService;
using Core.Proto;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class RegionPingData
{
    /// <summary>
    /// While ping equals this value, the outlier test is skipped, so every sample feeds the running
    /// average.
    /// </summary>
    public const int DEFAULT_PING = 1000;
    /// <summary>
    /// The playable limit: check mode flags a region when its average is above this, and normal
    /// mode treats samples at or above it as high.
    /// </summary>
    public const int YELLOW_PING = 200;

    public CloudRegionCode region;
    public int count;
    public int ping;
    [SerializeField] private bool isPingCannotPlay;
    
    /// <summary>
    /// Samples held back in normal mode. The list is cleared whenever a sample is accepted into the
    /// average or the outliers are averaged.
    /// </summary>
    private List<int> listPingUnsual = new List<int>();
    [SerializeField]
    private List<int> listCheckPing = new List<int>();
    
    /// <summary>
    /// Cleared by the first high sample in normal mode, which is then dropped without being
    /// recorded.
    /// </summary>
    private bool isFirstPing = true;
    
    //console UI
    public bool IsPingCannotPlay => isPingCannotPlay;

    public void ResetCheckPing()
    {
        listCheckPing = new List<int>();
        isPingCannotPlay = false;
    }
    
    /// <summary>
    /// Always returns false in normal mode. In check mode, it returns true only when the last three
    /// samples, all at or above 200, average more than 200.
    /// </summary>
    public bool UpdatePing(int pingCur, bool isCheckPing = false)
    {
        int pingStopPlaying = YELLOW_PING; //ACCEPT FOR PING GAME

        if (isCheckPing)
        {
            if (listCheckPing == null)
            {
                listCheckPing = new List<int>();
            }
            
            // A good sample resets the check window, so three high samples in a row are needed;
            // for example 250, 240, 100 ends with the window holding only 100.
            if (pingCur < pingStopPlaying)
            {
                isPingCannotPlay = false;
                listCheckPing.Clear();
                listCheckPing.Add(pingCur);
            }
            else
            {
                listCheckPing.Add(pingCur);
                var countCheckPing = listCheckPing.Count;
                // Each call adds one sample, so removing one at the front keeps the window at the
                // last three.
                if (countCheckPing >= 3)
                {
                    if (countCheckPing > 3)
                    {
                        listCheckPing.RemoveAt(0);
                    }
                    countCheckPing = listCheckPing.Count;
                    int pingCheck = 0;
                    for (int i = 0; i < countCheckPing; i++)
                    {
                        pingCheck += listCheckPing[i];
                    }

                    // Integer average: 250, 260, 270 gives 260, which is above 200 and flags the
                    // region; 200, 200, 200 does not.
                    if (pingCheck / countCheckPing > pingStopPlaying)
                    {
                        isPingCannotPlay = true;
                        return isPingCannotPlay;
                    }
                }
            }
            isPingCannotPlay = false;
            return isPingCannotPlay;
        }

        if (listPingUnsual == null)
        {
            listPingUnsual = new List<int>();
        }
        
        if (pingCur >= pingStopPlaying)
        {
            if (isFirstPing)
            {
                isFirstPing = false;
                return false;
            }
            // This stores the current average, not pingCur.
            listPingUnsual.Add(ping);
        }
        
        // A sample more than 50 above or 100 below the average is held back. Once four or more are
        // held, ping becomes their mean and count becomes how many there were.
        if (ping != DEFAULT_PING && (pingCur > ping + 50 || pingCur < ping  - 100))
        {
            listPingUnsual.Add(pingCur);
            if (listPingUnsual.Count > 3)
            {
                count = 0;
                var tmpPing = 0;
                for (int i = 0; i < listPingUnsual.Count; i++)
                {
                    tmpPing += listPingUnsual[i];
                    count++;
                }
                ping = tmpPing / count;
                listPingUnsual.Clear();
            }
            return false;
        }
        // Running mean: with ping 100 and count 4, a sample of 120 gives (400 + 120) / 5 = 104.
        var tmpCurPing = ping * count + pingCur;
        count++;

        if (count > 0)
        {
            ping = tmpCurPing / count;
        }
        listPingUnsual.Clear();
        
        return false;
    }
    
    public PlayerRegionInfoProto ParseToPlayerRegionInfoProto()
    {
        return new PlayerRegionInfoProto()
        {
            Region = (int)region,
            Ping = ping
        };
    }
}

[Serializable]
public struct RegionDataModel : ICustomDefaultable<RegionDataModel>
{
    /// <summary>
    /// Always non-empty, and SetDefault changes nothing, because the asset's real state lives in
    /// listPingsData.
    /// </summary>
    public bool IsEmpty()
    {
        return false;
    }

    public RegionDataModel SetDefault()
    {
        return this;
    }
}

public class RegionDataAsset : LocalData<RegionDataModel>
{
    public List<RegionPingData> listPingsData = new List<RegionPingData>();

    #region console

    /// <summary>
    /// Sorts listPingsData in place by ascending ping and takes the first count entries, so count
    /// must not exceed the list size or GetRange throws. Entries above pingAccept are then dropped,
    /// so the result can be shorter than count.
    /// </summary>
    public List<RegionPingData> GetListBestRegion(int count, int pingAccept)
    {
        listPingsData.Sort((x, y) => x.ping.CompareTo(y.ping)); // List is sorted min-max 
        List <RegionPingData> listRegions = listPingsData.GetRange(0, count);
        listRegions.RemoveAll(x => x.ping > pingAccept);
        return listRegions;
    }
    #endregion
}
