/*
 * Loading swaps the saved list for an empty one and saves it before resending, so each pending
 * event is held only by the loop; a failed resend returns through AddEvent, which appends to the
 * new list and saves at once.
 */
using System;
using System.Collections.Generic;
using Quarito.ThetaAnalyticAPI;
using UnityEngine;

/// <summary>
/// Analytic events whose send failed, kept in the local save; loading the cache sends them again
/// and keeps those that fail once more.
/// </summary>
[CreateAssetMenu(fileName = "ThetanAnalyticCachePC", menuName = "Data/ThetanAnalyticCachePC")]
public class ThetanAnalyticCachePC : LocalData<AnalyticCacheModel>
{
    public int CachedCount => dataModel.events.Count;

    public void AddEvent(AnalyticPCRequestModel requestModel)
    {
        dataModel.events.Add(requestModel);
        SaveDataLocal();
    }

    public override void CheckAndLoadDataLocal()
    {
        base.CheckAndLoadDataLocal();
        // Taking the old list out keeps re-added failures off the list being iterated.
        var pending = dataModel.events;
        dataModel.events = new List<AnalyticPCRequestModel>();
        // Saving the empty list first means events already taken out are not loaded a second time.
        SaveDataLocal();
        foreach (var requestModel in pending)
        {
            ThetaAnalyticAPI.LogEventAnalyticPC(requestModel,
                result => AdminLog.Log($"Cached analytic event {requestModel.eventName} sent"),
                error => AddEvent(requestModel));
        }
    }
}

[Serializable]
public struct AnalyticCacheModel : ICustomDefaultable<AnalyticCacheModel>
{
    public List<AnalyticPCRequestModel> events;

    public bool IsEmpty()
    {
        // A null list counts as empty.
        return events == null || events.Count == 0;
    }

    public AnalyticCacheModel SetDefault()
    {
        events = new List<AnalyticPCRequestModel>();
        return this;
    }
}
