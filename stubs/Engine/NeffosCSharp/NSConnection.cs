// Stand-in for the Neffos client library (NeffosCSharp): a connected namespace (NSConnection), its
// rooms (Room), the messages (Message) and StringUtils. Sends go over the client's loopback WebSocket
// (see Envelope.cs); every callback runs on the frame loop's thread.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace NeffosCSharp
{
    /// <summary>A message of a namespace: an event, an ask's answer, or a room joined/left.</summary>
    public class Message
    {
        public string Namespace { get; internal set; } = "";
        public string Room { get; internal set; } = "";
        public string Event { get; internal set; } = "";
        /// <summary>"" when the message is no error.</summary>
        public string Error { get; internal set; } = "";
        public byte[] Body { get; internal set; } = Array.Empty<byte>();
        public bool IsError => !string.IsNullOrEmpty(Error);
    }

    /// <summary>A namespace the connection has joined: its event handlers, asks, emits and rooms.</summary>
    public class NSConnection
    {
        internal readonly Connection Connection;
        internal readonly string Namespace;
        internal readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>();

        /// <summary>Handlers of the server's events by name (also "_OnRoomJoined", "_OnRoomLeft", "_OnNamespaceConnected", "_OnNamespaceDisconnect").</summary>
        public Dictionary<string, Func<NSConnection, Message, string>> Events { get; } = new Dictionary<string, Func<NSConnection, Message, string>>();

        internal NSConnection(Connection connection, string ns)
        {
            Connection = connection;
            Namespace = ns;
        }

        /// <summary>Sends the event and completes with the server's answer (IsError when it refused); fails if the socket closes first.</summary>
        public Task<Message> Ask(string eventName, byte[] body) => Connection.Ask(this, "", eventName, body);
        public Task<Message> Ask(string eventName, string body) => Ask(eventName, body == null ? null : Encoding.UTF8.GetBytes(body));

        /// <summary>Sends the event; false when the socket is not open.</summary>
        public bool EmitBinary(string eventName, byte[] body) => Connection.Send(this, "", eventName, body);

        /// <summary>The room the server put this connection in, or null.</summary>
        public Room GetJoinedRoom(string roomName) => roomName != null && Rooms.TryGetValue(roomName, out var room) ? room : null;
    }

    /// <summary>A room of a namespace the server put the connection in.</summary>
    public class Room
    {
        readonly NSConnection ns;
        public string Name { get; }

        internal Room(NSConnection ns, string name)
        {
            this.ns = ns;
            Name = name;
        }

        /// <summary>Sends the event to the room; false when the socket is not open.</summary>
        public bool Emit(string eventName, string body) => EmitBinary(eventName, body == null ? null : Encoding.UTF8.GetBytes(body));
        public bool EmitBinary(string eventName, byte[] body) => ns.Connection.Send(ns, Name, eventName, body);
    }

    public static class StringUtils
    {
        public static string ToUTF8String(byte[] bytes) => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
    }
}
