/*
 * Component relaying SoundItemConfig payloads from a SoundGameEventSO to SoundEvent responses.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class SoundGameEventSOListener : GameEventSOListener<SoundItemConfig, SoundGameEventSO, SoundEvent>
{
}
