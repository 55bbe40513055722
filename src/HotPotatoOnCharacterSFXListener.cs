/*
 * Plays a random sound when this listener's player gets or passes the bomb. Each event is first
 * filtered by the base class's CheckCurrentPlayer check, then one config from the matching list is
 * raised through eventSO. Subscriptions follow OnEnable and OnDisable, so a disabled listener
 * stays silent.
 */
using System.Collections.Generic;
using Quantum;
using UnityEngine;

public class HotPotatoOnCharacterSFXListener : OnCharacterSFXListener
{
    [SerializeField] private List<SoundItemConfig> getBombSoundConfigList;
    [SerializeField] private List<SoundItemConfig> transferBombSoundConfigList;

    protected override void OnEnable()
    {
        base.OnEnable();
        QuantumEvent.Subscribe<EventSFXOnPlayerGetBomb>(listener: this, HandleEventPlayerGetBomb);
        QuantumEvent.Subscribe<EventSFXOnPlayerTransferBomb>(listener: this, HandleEventPlayerTransferBomb);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        QuantumEvent.UnsubscribeListener<EventSFXOnPlayerGetBomb>(listener: this);
        QuantumEvent.UnsubscribeListener<EventSFXOnPlayerTransferBomb>(listener: this);
    }

    private void HandleEventPlayerGetBomb(EventSFXOnPlayerGetBomb callback)
    {
        if (CheckCurrentPlayer(callback.playerEntity))
        {
            TriggerRandomSoundConfig(getBombSoundConfigList);
        }
    }


    private void HandleEventPlayerTransferBomb(EventSFXOnPlayerTransferBomb callback)
    {
        if (CheckCurrentPlayer(callback.playerEntity))
        {
            TriggerRandomSoundConfig(transferBombSoundConfigList);
        }
    }

    /// <summary>
    /// An empty list raises nothing. Otherwise the integer Random.Range excludes its upper bound,
    /// so a list of 3 yields index 0, 1 or 2 with equal chance.
    /// </summary>
    private void TriggerRandomSoundConfig(List<SoundItemConfig> soundItemConfigList)
    {
        int listCount = soundItemConfigList.Count;
        if (listCount <= 0)
        {
            return;
        }

        int randomIndex = Random.Range(0, listCount);
        // The null-conditional skips the raise when no event channel is assigned.
        eventSO?.Raise(soundItemConfigList[randomIndex]);
    }
}
