// Stand-in for the EventChannel.Runtime namespace (the runtime of an event-channel package; the game's
// own GameEvent*SO channels are global types in src): src imports it and uses nothing in it, so it
// holds only a placeholder that gives the namespace a type.
namespace EventChannel.Runtime
{
    internal static class EventChannelPlaceholder { }
}
