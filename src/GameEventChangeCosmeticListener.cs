/*
 * Listener specialised for ChangeCosmeticArgs raised by GameEventChangeCosmeticSO, forwarding them
 * to a UnityEvent.
 */
using UnityEngine.Events;

public class GameEventChangeCosmeticListener : GameEventSOListener<ChangeCosmeticArgs, GameEventChangeCosmeticSO, UnityEvent<ChangeCosmeticArgs>>
{}
