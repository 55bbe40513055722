// Stand-in for ExitGames.Client.Photon.EventData (Photon's client library): an event as a client
// receives it, with its code, its sender's actor number and the content the sender raised.
namespace ExitGames.Client.Photon
{
    /// <summary>A received event.</summary>
    public class EventData
    {
        public byte Code { get; internal set; }

        /// <summary>The actor number of the player who raised it; 0 when the server did.</summary>
        public int Sender { get; internal set; }

        /// <summary>The content the sender raised (null for none).</summary>
        public object CustomData { get; internal set; }
    }
}
