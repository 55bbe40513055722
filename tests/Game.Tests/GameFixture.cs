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

        /// <summary>With a server (its state changed by seed before the boot); the player, when named, is signed in before the first scene.</summary>
        protected GameTest(bool withServer, string player, Action<ServerState> seed = null)
        {
            if (withServer)
            {
                Server = new GameServer();
                Server.Start(0);
                seed?.Invoke(Server.State);
            }
            // As in a new process: the player's status is static and a test's match would leave it in game.
            PlayerDataAsset.ChangeMainPlayerStatus(default);
            Session = Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server?.BaseUrl, Player = player });
        }

        /// <summary>The home menu on top of the main container, with no load running.</summary>
        protected static bool AtHome() =>
            ScreenContainer.Find("Main_Container")?.Current is HomeMenuScreen && !LoadingScene.Instance.IsLoading;

        public virtual void Dispose()
        {
            // The game ends as a process would, so its objects' statics are let go (a round's frames, its views).
            StandIn.Player.Quit();
            Server?.Stop();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
