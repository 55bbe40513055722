// Stand-in for ExitGames.Client.Photon.SendOptions (Photon's client library): how an operation is
// sent. In the stand-in cloud every event arrives, in order; the reliability is kept in the room's
// event record (StandIn.RaisedEvent.Reliable).
namespace ExitGames.Client.Photon
{
    /// <summary>How a raised event is sent.</summary>
    public struct SendOptions
    {
        /// <summary>Sent reliably: it arrives, in order.</summary>
        public static readonly SendOptions SendReliable = new SendOptions { Reliability = true };

        public bool Reliability;
    }
}
