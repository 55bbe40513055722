// Stand-in for the Neffos client library's connection handlers (NeffosCSharp.ConnectionHandles): a
// handler serves the namespace named by its Key; the client calls it on the frame loop's thread.
// src names the type two ways: WebSocketInitializer implements IConnectionHandler through
// `using NeffosCSharp.ConnectionHandles;`, while WebSocketAPI (with only `using NeffosCSharp;`) writes
// `ConnectionHandles.IConnectionHandler`, which C# finds only as a top-level namespace. So the members
// live in ConnectionHandles.IConnectionHandler (what the client takes), and
// NeffosCSharp.ConnectionHandles.IConnectionHandler derives from it.
namespace ConnectionHandles
{
    public interface IConnectionHandler
    {
        /// <summary>The namespace this handler serves.</summary>
        string Key { get; }
        string OnNamespaceConnected(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message);
        /// <summary>The namespace ended: the socket closed or dropped (message.Error says why).</summary>
        string OnNamespaceDisconnect(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message);
        string OnRoomJoined(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message);
        string OnRoomLeft(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message);
        /// <summary>An event of the namespace that has no entry in the NSConnection's Events.</summary>
        string Handle(NeffosCSharp.NSConnection nsConnection, NeffosCSharp.Message message);
    }
}

namespace NeffosCSharp.ConnectionHandles
{
    public interface IConnectionHandler : global::ConnectionHandles.IConnectionHandler
    {
    }
}
