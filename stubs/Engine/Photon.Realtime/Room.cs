// Stand-in for Photon.Realtime.Room (Photon Realtime): the room a client is in, as that client sees
// it: its settings, its players and its properties, kept up to date by the stand-in cloud
// (StandIn.PhotonCloud). Property changes go to the cloud and come back to every client in the room
// after a frame, through OnRoomPropertiesUpdate.
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    /// <summary>The client's room.</summary>
    public class Room
    {
        readonly LoadBalancingClient client;
        readonly StandIn.CloudRoom cloudRoom;
        readonly Dictionary<int, Player> players = new Dictionary<int, Player>();

        internal Room(LoadBalancingClient client, StandIn.CloudRoom cloudRoom, Hashtable properties)
        {
            this.client = client;
            this.cloudRoom = cloudRoom;
            CustomProperties = properties;
        }

        public string Name => cloudRoom.Name;
        public int MaxPlayers => cloudRoom.MaxPlayers;
        public bool IsOpen => cloudRoom.IsOpen;
        public bool IsVisible => cloudRoom.IsVisible;
        public int PlayerTtl => cloudRoom.PlayerTtl;
        public int EmptyRoomTtl => cloudRoom.EmptyRoomTtl;

        /// <summary>The actor number of the master client.</summary>
        public int MasterClientId { get; internal set; }

        /// <summary>The active players.</summary>
        public int PlayerCount => players.Values.Count(p => !p.IsInactive);

        /// <summary>Every player by actor number, the inactive ones too.</summary>
        public Dictionary<int, Player> Players => players;

        /// <summary>The room's properties as this client last heard them.</summary>
        public Hashtable CustomProperties { get; }

        internal StandIn.CloudRoom CloudRoom => cloudRoom;

        /// <summary>The player with that actor number, or null.</summary>
        public Player GetPlayer(int actorNumber) => players.TryGetValue(actorNumber, out var player) ? player : null;

        /// <summary>Sends property changes to the room (a null value removes the key); false when the client is not in this room.</summary>
        public bool SetCustomProperties(Hashtable propertiesToSet) => client.OpSetCustomPropertiesOfRoom(this, propertiesToSet);

        public override string ToString() => $"Room '{Name}' {PlayerCount}/{MaxPlayers}";
    }
}
