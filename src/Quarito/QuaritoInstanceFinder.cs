using Quarito.LobbyAndWorld.Lobbies;

namespace Quarito
{
    /// <summary>The game's own network objects, as FishNet's InstanceFinder finds its managers.</summary>
    public static class QuaritoInstanceFinder
    {
        /// <summary>The lobby's room network of the loaded lobby scene; null (or destroyed) when there is none.</summary>
        public static QuaritoLobbyNetwork QuaritoLobbyNetwork => Quarito.LobbyAndWorld.Lobbies.QuaritoLobbyNetwork.Instance;
    }
}
