/*
 * Game event type whose payload is a LobbyState.
 */
using UnityEngine;

public class HomeViewEvent : GameEventSO<LobbyState>
{
}
