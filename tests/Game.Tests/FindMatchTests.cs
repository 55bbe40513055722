using System.IO;
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using Quarito.WebSocket;
using StandIn;
using Start;
using TMPro;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Play on the home menu: the search over the socket, the match the server finds, a cancel, a search with no socket.</summary>
    public class FindMatchTests : GameTest
    {
        /// <summary>
        /// The user id the tests expect the server to hold for the player signed in as "bob". The
        /// queue and the socket events are compared against it.
        /// </summary>
        const string Bob = "u1002";

        /// <summary>
        /// Boots with the server and bob signed in, then runs the game for up to 30 until the home
        /// menu is on top with no load running. If that wait fails, the test fails before its body
        /// runs.
        /// </summary>
        public FindMatchTests() : base(true, "bob") => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// Read through Wiring on each access, so it shows whatever the client stored when the
        /// server's match arrived.
        /// </summary>
        static MatchFoundDataAsset Match => Wiring.Asset<MatchFoundDataAsset>();

        /// <summary>
        /// Reads the TMP text of the object at the path, so it is used only for objects expected to
        /// be on screen.
        /// </summary>
        static string Text(string path) => Ui.Find(path).GetComponent<TMP_Text>().text;

        [Fact]
        public void PlayFindsAMatchStoredWithTheServersPlayersAndMapsAndLoadsTheRound()
        {
            // A 0.3 wait lets the server's match land inside the single one-second wait below.
            // That way the test sees both the searching state and the found match.
            Server.State.Data.matchMaking.waitSeconds = 0.3;
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            // Right after the click, the count reads "0 / 8" (none counted yet, for a room of
            // eight). The play button has left the screen and bob alone is queued.
            Assert.Equal("0 / 8", Text("searchPanel/_txtPlayerCount"));
            Assert.DoesNotContain("[playButton]", Ui.Screen());
            Assert.Equal(new[] { Bob }, Server.MatchMaking.Queue);

            // The label is held before the wait so its last text can still be read after the load
            // removes the home menu from the screen.
            var count = Ui.Find("searchPanel/_txtPlayerCount").GetComponent<TMP_Text>();
            Session.Execute("wait 1", TextWriter.Null);
            // Within one second the loading scene is loaded and the count has reached "8 / 8". The
            // queue is empty because the match took bob out of it.
            Assert.True(SceneManager.GetSceneByName(Constant.SCENE_LOADING_GAME).isLoaded);
            Assert.Equal("8 / 8", count.text);
            Assert.DoesNotContain("home_menu", Ui.Screen());
            Assert.Empty(Server.MatchMaking.Queue);

            // The stored match is real, with a room id starting "match-", round sizes 8, 4, 2 and
            // the Asia region. Maps may come in any order, so they are sorted before being
            // compared with 200, 400, 600.
            Assert.True(Match.IsRealMatch);
            Assert.StartsWith("match-", Match.RoomId);
            Assert.Equal(new[] { 8, 4, 2 }, Match.ListMaxPlayerPerRound);
            Assert.Equal(CloudRegionCode.asia, Match.PhotonRegionToConnect);
            var maps = Match.ListGameId.Select(g => g.mapId).ToList();
            Assert.Equal(new[] { 200, 400, 600 }, maps.OrderBy(m => m));
            var people = Match.PeopleInRoom;
            Assert.Equal(8, people.Count);
            // Bob comes first, with the server's name, skin 2, minion m202 and the human type.
            // Every other entry is a bot, and the expected-user list keeps the same order as the
            // people list.
            var bob = people[0];
            Assert.Equal((Bob, "bob", 2, "m202", PlayerType.Human), (bob.playerData.userId, bob.playerData.userName, bob.playerData.skin, bob.playerData.minionId, bob.playerType));
            Assert.All(people.Skip(1), p => Assert.Equal(PlayerType.Bot, p.playerType));
            Assert.Equal(people.Select(p => p.playerData.userId), Match.ListUserIdExpectedInRound);
        }

        [Fact]
        public void CancelDuringASearchLeavesTheQueueAndReturnsHomeWhileThePlayerCountRoseShortOfTheRoom()
        {
            // A 60 wait keeps the server from matching during the test, so the cancel comes
            // mid-search.
            Server.State.Data.matchMaking.waitSeconds = 60;
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            Player.Wait(20);
            // "a / b" is split into two ints. The room size must be 8 and the filled count between
            // 1 and 7, meaning it rose but never filled the room.
            var count = Text("searchPanel/_txtPlayerCount").Split(" / ").Select(int.Parse).ToArray();
            Assert.Equal(8, count[1]);
            Assert.InRange(count[0], 1, 7);

            // The cancel empties the queue and sends CancelMatchingSingle for bob. The player is
            // back Online, play is clickable again, and the cancel button is gone.
            Session.Execute("click searchPanel/btnCancelFindMatch", TextWriter.Null);
            Assert.Empty(Server.MatchMaking.Queue);
            Assert.Contains(Server.Sockets.Received, c => c.Event == "CancelMatchingSingle" && c.UserId == Bob);
            Assert.Equal(PlayerStatus.Online, PlayerDataAsset.MainPlayerStatus);
            Assert.True(Ui.Find("home_menu/playButton").GetComponent<UnityEngine.UI.Button>().interactable);
            Assert.DoesNotContain("btnCancelFindMatch", Ui.Screen());
        }

        [Fact]
        public void CancelAfterTheSocketDroppedStillReturnsHome()
        {
            Server.State.Data.matchMaking.waitSeconds = 60;
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            // The socket drops two into the search, and Settle lets the drop be handled first.
            // Cancel still restores Online status and the play button with no socket to carry it.
            Player.Wait(2);
            WebSocketInitializer.Instance.Disconnect();
            Player.Settle();
            Session.Execute("click searchPanel/btnCancelFindMatch", TextWriter.Null);
            Assert.Equal(PlayerStatus.Online, PlayerDataAsset.MainPlayerStatus);
            Assert.True(Ui.Find("home_menu/playButton").GetComponent<UnityEngine.UI.Button>().interactable);
        }

        [Fact]
        public void PlayWithoutASocketShowsTheErrorNoticeAndAsksTheServerNothing()
        {
            // With no socket, play opens a dialog titled "Notice". Its middle button closes it and
            // leaves play clickable.
            WebSocketInitializer.Instance.Disconnect();
            Player.Settle();
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            Player.Wait(3);
            Assert.Equal("Notice", Text("DialogPopup/_txtTitle"));
            Session.Execute("click DialogPopup/_btnMiddle", TextWriter.Null);
            Assert.True(Ui.Find("home_menu/playButton").GetComponent<UnityEngine.UI.Button>().interactable);

            // Calling StartProcessFindMatch directly yields the task itself, so its failure can be
            // read. Settle lets it finish. Awaiting it throws "Is not connected to server yet",
            // and no FindMatchSingle reached the server.
            var search = Ui.Find("home_menu").GetComponent<HomeMenuScreen>().FindMatchController.StartProcessFindMatch();
            Player.Settle();
            Assert.Equal("Is not connected to server yet", Assert.ThrowsAny<System.Exception>(() => search.GetAwaiter().GetResult()).Message);
            Assert.DoesNotContain(Server.Sockets.Received, c => c.Event == "FindMatchSingle");
        }
    }
}
