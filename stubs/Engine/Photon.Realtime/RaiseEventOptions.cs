// Stand-in for Photon.Realtime's RaiseEventOptions and ReceiverGroup (Photon Realtime): who in the room
// receives a raised event.
namespace Photon.Realtime
{
    /// <summary>Who receives a raised event.</summary>
    public enum ReceiverGroup
    {
        /// <summary>Every active player but the sender.</summary>
        Others,
        /// <summary>Every active player, the sender too.</summary>
        All,
        /// <summary>The master client only.</summary>
        MasterClient,
    }

    /// <summary>Options of a raised event.</summary>
    public class RaiseEventOptions
    {
        /// <summary>Sent to the others.</summary>
        public static readonly RaiseEventOptions Default = new RaiseEventOptions();

        public ReceiverGroup Receivers;
    }
}
