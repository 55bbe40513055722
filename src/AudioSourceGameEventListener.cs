/*
 * Component relaying AudioSource payloads from an event asset to AudioSourceEvent responses.
 */
using UnityEngine;

public class AudioSourceGameEventListener : GameEventSOListener<AudioSource,AudioSourceGameEventSO, AudioSourceEvent>
{
}
