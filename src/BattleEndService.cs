/*
 * Tells the server that a single battle has ended by emitting one binary WebSocket event with a
 * null body.
 */
using NeffosCSharp;
using Photon.Deterministic;
using Quarito.WebSocket;
using UnityEngine;
using Main;
using Core.Proto;
using Google.Protobuf;
using Newtonsoft.Json;

class BattleEndService : MonoSingleton<BattleEndService>
{
    [SerializeField] private PartyService _partyService;
    const string BattleEndEvent = "EndBattleSingle";
    
    public void SendEventBattleEnd ()
    {
        WebSocketAPI.EmitBinary(BattleEndEvent, null);
    }
}
