// Stand-in for the Neffos client library's wire format (NeffosCSharp): the envelope the stand-in
// client and the stand-in server (stubs/Server/SocketService.cs, which keeps its own copy) exchange.
//
// One WebSocket binary message = one envelope, written with BinaryWriter (little-endian; strings are
// a 7-bit-encoded byte length then UTF-8):
//   int32  id         the ask's number; 0 = no answer wanted
//   bool   reply      true: this answers the ask with the same id (same namespace and event)
//   string namespace  e.g. "Game"
//   string room       "" = not about a room
//   string event      the event name; the system events start with "_"
//   string error      "" = none; an answer or event with an error is an error
//   int32  length     then that many body bytes (0 = empty body)
// System events: the client asks "_OnNamespaceConnect" (namespace set) to join a namespace and the
// server answers it (error: refused); the server sends "_OnRoomJoined" / "_OnRoomLeft" (room set)
// when it puts the connection in a room or takes it out.
using System.IO;
using System.Text;

namespace NeffosCSharp
{
    internal sealed class Envelope
    {
        public const string ConnectEvent = "_OnNamespaceConnect", ConnectedEvent = "_OnNamespaceConnected",
            DisconnectEvent = "_OnNamespaceDisconnect", RoomJoinedEvent = "_OnRoomJoined", RoomLeftEvent = "_OnRoomLeft";

        public int Id;
        public bool Reply;
        public string Namespace = "", Room = "", Event = "", Error = "";
        public byte[] Body = System.Array.Empty<byte>();

        public byte[] Encode()
        {
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream, Encoding.UTF8))
            {
                w.Write(Id); w.Write(Reply);
                w.Write(Namespace ?? ""); w.Write(Room ?? ""); w.Write(Event ?? ""); w.Write(Error ?? "");
                w.Write(Body?.Length ?? 0); if (Body != null) w.Write(Body);
            }
            return stream.ToArray();
        }

        public static Envelope Decode(byte[] data)
        {
            using var r = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
            var e = new Envelope { Id = r.ReadInt32(), Reply = r.ReadBoolean(), Namespace = r.ReadString(), Room = r.ReadString(), Event = r.ReadString(), Error = r.ReadString() };
            int length = r.ReadInt32();
            e.Body = r.ReadBytes(length);
            if (e.Body.Length != length) throw new EndOfStreamException("a cut envelope");
            return e;
        }

        public Message ToMessage() => new Message
        {
            Namespace = Namespace, Room = Room, Event = Event, Error = Error,
            // An error without a body carries the error text as its body.
            Body = Body.Length == 0 && Error.Length > 0 ? Encoding.UTF8.GetBytes(Error) : Body,
        };
    }
}
