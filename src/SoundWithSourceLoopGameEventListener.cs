/*
 * Adds nothing to the generic base; it behaves the same as SoundWithSourceGameEventListener.
 */
using UnityEngine;
using UnityEngine.Events;

public class SoundWithSourceLoopGameEventListener : GameEventSOListener<
    SoundConfigWithSource,
    SoundWithSourceGameEventSO, 
    SoundWithSourceEvent>
{

}
