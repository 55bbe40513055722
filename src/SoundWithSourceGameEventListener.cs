/*
 * Component that relays SoundConfigWithSource payloads from a SoundWithSourceGameEventSO to its
 * SoundWithSourceEvent responses.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class SoundWithSourceGameEventListener : GameEventSOListener<
    SoundConfigWithSource,
    SoundWithSourceGameEventSO, 
    SoundWithSourceEvent>
{

}
