using System;
using System.IO;
using MidaTra.Runtime.Features.HomeMenu;
using StandInServer;
using Start;
using UnityScreenNavigator.Runtime.Core.Screen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Boots the game as the start does, in a fresh data folder, with or without the stand-in server running in-process.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly GameServer Server;
        protected readonly Session Session;

        protected GameTest() : this(false, null) { }

        /// <summary>With a server; the player, when named, is signed in before the first scene.</summary>
        protected GameTest(bool withServer, string player) : this(withServer, player, null) { }

        /// <summary>With a server whose state is seeded before the game boots.</summary>
        protected GameTest(bool withServer, string player, Action<GameServer> seed)
        {
            if (withServer)
            {
                Server = new GameServer();
                Server.Start(0);
                seed?.Invoke(Server);
            }
            Session = Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server?.BaseUrl, Player = player });
        }

        /// <summary>The home menu on top of the main container, with no load running.</summary>
        protected static bool AtHome() =>
            ScreenContainer.Find("Main_Container")?.Current is HomeMenuScreen && !LoadingScene.Instance.IsLoading;

        public virtual void Dispose()
        {
            Server?.Stop();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
