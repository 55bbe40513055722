/*
 * Listener component that forwards IngameMessageConfig events from InGameMessageGameEventSO assets
 * to a UnityEvent.
 */
using UnityEngine.Events;

public class InGameMessageGameEventListener : GameEventSOListener<IngameMessageConfig, InGameMessageGameEventSO, UnityEvent<IngameMessageConfig>>
{

}
