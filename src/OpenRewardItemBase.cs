/*
 * Base for reward cards shown one at a time. ShowItemReward parses the data, hides and resets the
 * card, awaits the subclass setup, shows the card and awaits its showing flow. It logs any
 * exception and always hides the card again at the end. The generic subclass supplies ParseData by
 * deserializing the reward's data as JSON into T.
 */
using System;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Quarito.ThetaDataAPI;

public abstract class OpenRewardItemBase : MonoBehaviour
{
    [SerializeField] protected CanvasGroup _mainCanvasGroupContent;
    [SerializeField] protected AddressableResourceCacheSO _resourceCache;
    
    [Space(12)]
    [SerializeField] private SoundGameEventSO soundGameEvent;
    [SerializeField] private SoundItemConfig soundConfig;
    [SerializeField] private float playSFXDelay;

    protected abstract void ResetView();
    protected abstract UniTask SetupView();
    protected abstract void ParseData(SystemRewardData dataInput);

    /// <summary>
    /// Errors are logged rather than thrown, so the caller always sees this task complete.
    /// </summary>
    public async UniTask ShowItemReward(SystemRewardData dataInput)
    {
        try
        {
            ParseData(dataInput);
            DisableUI();
            ResetView();
            await SetupView();
            // Enabled only after setup has finished, so a partly filled card is never visible.
            EnableUI();
            await PlayFlowShowingItem();
        }
        catch (Exception e)
        {
            CommonLog.LogError("ShowItemReward " + this.GetType() + " is error: " + e.GetBaseException() + "\n" + e.StackTrace);
        }
        finally
        {
            // Runs on success and on failure, so the card is hidden once its showing flow has
            // ended.
            DisableUI();
        }
    }

    protected virtual async UniTask PlayFlowShowingItem()
    {
        if (!soundConfig)
        {
            return;
        }

        // Seconds become milliseconds: a playSFXDelay of 0.4 waits 400 ms before the sound event
        // is raised.
        await UniTask.Delay((int)(playSFXDelay * 1000f));
        soundGameEvent?.Raise(soundConfig);
    }

    public void EnableUI()
    {
        CanvasGroupUtils.Enable(_mainCanvasGroupContent);
    }

    public void DisableUI()
    {
        CanvasGroupUtils.Disable(_mainCanvasGroupContent);
    }
}

public abstract class OpenRewardItemBase<T> : OpenRewardItemBase
{
    protected T _currentData;
    
    protected override void ParseData(SystemRewardData dataInput)
    {
        // The data is turned into text and parsed again, so its string form must be valid JSON for
        // T.
        _currentData = JsonConvert.DeserializeObject<T>(dataInput.data.ToString());
    }
}
