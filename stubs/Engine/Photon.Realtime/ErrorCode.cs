// Stand-in for Photon.Realtime.ErrorCode (Photon Realtime): the return codes of a failed room join,
// as OnJoinRoomFailed reports them, and of an operation the client could not send. The numbers are the stand-in's own.
namespace Photon.Realtime
{
    /// <summary>Why a join or rejoin failed.</summary>
    public static class ErrorCode
    {
        /// <summary>No room of that name in the client's region.</summary>
        public const short GameDoesNotExist = 1;
        /// <summary>The room holds MaxPlayers active players.</summary>
        public const short GameFull = 2;
        /// <summary>The room is closed to joins.</summary>
        public const short GameClosed = 3;
        /// <summary>A player with the same user id is in the room and active.</summary>
        public const short JoinFailedFoundActiveJoiner = 4;
        /// <summary>A player with the same user id is in the room but inactive: rejoin instead.</summary>
        public const short JoinFailedFoundInactiveJoiner = 5;
        /// <summary>A rejoin found no inactive player with the client's user id.</summary>
        public const short JoinFailedWithRejoinerNotFound = 6;
        /// <summary>The operation cannot be sent in the client's state (not on the master server, say).</summary>
        public const short OperationNotAllowedInCurrentState = 7;
    }
}
