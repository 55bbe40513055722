/*
 * The seeded remote config turns the lobby on, and the constructor waits for the home menu, a
 * joined lobby room and active mobile controls. The tests then work on the local FishNet character
 * through its Animator and components, using joystick and button commands. They check room
 * bookkeeping, movement with the camera following, worn cosmetics and animation states, and how
 * JoinRandomRoom chooses over a hand-built room list.
 */
using System.IO;
using System.Linq;
using Cinemachine;
using FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases;
using FishNet.Object;
using GameFeatures.Common.MinionData;
using Quarito;
using StandIn;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The FishNet lobby of the home scene (the remote config has it on): the local character, its room, movement and cosmetics.</summary>
    public class LobbyTests : GameTest
    {
        /// <summary>
        /// The wait needs all three: the home shown, a lobby room joined, and the control canvas
        /// taking input.
        /// </summary>
        public LobbyTests() : base(true, "alice", state =>
        {
            // Turns the lobby on, and gives hero m101 a dance and a fly-craft cosmetic for the
            // cosmetics test.
            state.Data.remoteConfig["isLoadHomeWithoutLobby"] = false;
            var hero = state.FindByName("alice").minions.First(m => m.id == "m101");
            hero.cosmeticUsing.DanceID = 12000001;
            hero.cosmeticUsing.FlyCraftID = 16000001;
        }) => Assert.True(Player.RunUntil(() => AtHome() && QuaritoInstanceFinder.QuaritoLobbyNetwork._currentRoom != null &&
            Object.FindObjectOfType<LobbyMobileControlCanvas>().GetComponent<CanvasGroup>().blocksRaycasts, 30));

        /// <summary>
        /// The host's local player object; Skin and Of look up its parts.
        /// </summary>
        static NetworkObject Character => FishNetHost.LocalPlayer;

        static Animator Skin => Character.GetComponentInChildren<Animator>();

        static T Of<T>() where T : Component => Character.GetComponent<T>();

        [Fact]
        public void StartUpEndsOnTheHomeWithTheLocalCharacterInTheWaitingRoomsLobbyRoom()
        {
            Assert.Equal(Constant.SCENE_HOME, SceneManager.GetActiveScene().name);
            Assert.True(((BoolComp)Wiring.Channel(typeof(BoolComp), "_lobbyLocalReady")).Value);
            Assert.True(Character.Owner.IsLocalClient);
            Assert.Equal("alice", Character.GetComponentInChildren<TMP_Text>().text);

            // The room name is a fixed prefix plus the waiting room's name. The lobby data and the
            // waiting-room event carry the same name.
            var room = "ThetanRival" + PartyService.Instance.CurrentRoomWaitingNamePretty;
            Assert.Equal(room, QuaritoInstanceFinder.QuaritoLobbyNetwork._currentRoom.Name);
            var lobbyData = Wiring.Asset<LobbyDataAsset>();
            Assert.Equal(room, lobbyData.RoomId);
            // Entry by login and exit by quit are recorded on the lobby data, together with a
            // start time.
            Assert.Equal(LobbyDataModel.LobbySourceInType.Login, lobbyData.LobbySourceIn);
            Assert.Equal(LobbyDataModel.LobbySourceOutType.Quit, lobbyData.LobbySourceOut);
            Assert.True(lobbyData.StartTimeInLobby > 0);
            Assert.True(Player.RunUntil(() => Server.State.Events.Any(e => e.eventName == "tr_waiting_room_start" && e.eventParams.Any(p => p.value == room)), 5));
        }

        [Fact]
        public void TheJoystickMovesTheCharacterTheJumpButtonLiftsItAndTheCameraFollows()
        {
            var camera = Camera.main.transform;
            var cameraBefore = camera.position;
            // The virtual camera follows the character's follow transform, so the camera's x must
            // move with the character.
            Assert.Equal(Character.transform.GetComponentInChildren<ClientLobbyCharacter>().CamfollowTransform,
                Object.FindObjectOfType<CinemachineVirtualCamera>().Follow);

            Session.Execute("drag joystick 100 0 1", TextWriter.Null);
            var at = Character.transform.position;
            Assert.True(at.x > 1f, $"moved to {at}");
            // Movement is only along x: z stays within a hundredth of zero, and the camera's move
            // matches to one decimal place.
            Assert.InRange(at.z, -0.01f, 0.01f);
            Assert.True(Skin.GetFloat(AnimConstants.I_MOVE_SPEED) > 0f);
            Assert.Equal(at.x - cameraBefore.x, camera.position.x, 1);
            // The character must come to rest first, so the height after the jump comes from the
            // jump alone.
            Assert.True(Player.RunUntil(() => Of<Rigidbody>().velocity.sqrMagnitude < 0.01f, 10));

            Session.Execute("drag btnJump 0 0", TextWriter.Null);
            Assert.True(Character.transform.position.y > 0.1f);
            Assert.True(Skin.GetBool(AnimConstants.I_JUMP));
            // Landing sets the on-ground flag and clears the jump parameter.
            Assert.True(Player.RunUntil(() => Of<LobbyCharacterState>().HasState(CharacterStateFlag.ON_GROUND), 5));
            Assert.False(Skin.GetBool(AnimConstants.I_JUMP));
        }

        [Fact]
        public void TheCharacterWearsThePlayersSkinAndCosmeticsFliesDownDancesAndFliesUpOnAMatchFound()
        {
            Assert.Equal("Hero_Pip_skin01(Clone)", Skin.name);
            Assert.Equal("cosmetic/10000003/fx_preview(Clone)", Skin.transform.Find("GlowAttachPoint").GetChild(0).name);
            Assert.Contains(Skin.transform.Cast<Transform>(), t => t.name == "cosmetic/13000002/fx(Clone)");
            // The fly-craft landing plays at start and is over after four seconds.
            Assert.True(Skin.GetBool(AnimConstants.I_FLY_CRAFT_DOWN));
            Player.Wait(4);
            Assert.False(Skin.GetBool(AnimConstants.I_FLY_CRAFT_DOWN));

            Session.Execute("click btnDance", TextWriter.Null);
            Assert.True(Skin.GetBool(AnimConstants.I_DANCE));
            Assert.Equal(Animator.StringToHash("Base Layer." + AnimConstants.S_STATE_DANCE), Skin.GetCurrentAnimatorStateInfo(0).fullPathHash);

            var players = Wiring.Asset<PlayerDataAsset>();
            // Changing the hero swaps the skin model and its glow cosmetic.
            players.SetMinionUsing(Wiring.Asset<MinionDataAsset>().GetMinionDataById("m103"));
            Assert.True(Player.RunUntil(() => Skin.name == "Hero_Juno_skin01(Clone)" && Skin.transform.Find("GlowAttachPoint").childCount > 0, 5));
            Assert.Equal("cosmetic/10000001/fx_preview(Clone)", Skin.transform.Find("GlowAttachPoint").GetChild(0).name);

            MatchTests.MatchFound(7, 600);
            Assert.True(Player.RunUntil(() => Skin.GetCurrentAnimatorStateInfo(0).fullPathHash == Animator.StringToHash("Base Layer." + AnimConstants.S_STATE_FLY_UP), 5));
            // The round's loading leaves the lobby once the local character's fly-up is done.
            Assert.True(Player.RunUntil(() => SceneManager.GetSceneByName(Constant.SCENE_LOADING_GAME).isLoaded, 10));
            // The character keeps rising past 5 units while the home scene is still loaded; the
            // home unloads afterwards.
            Assert.True(Player.RunUntil(() => Skin.transform.position.y > 5f, 5));
            Assert.True(SceneManager.GetSceneByName(Constant.SCENE_HOME).isLoaded);
            Assert.True(Player.RunUntil(() => !SceneManager.GetSceneByName(Constant.SCENE_HOME).isLoaded, 10));
        }

        [Fact]
        public void JoinRandomRoomTakesTheFirstRoomNotFullElseCreatesOneUpToThirtyRooms()
        {
            var lobby = (AutoStartLobby)QuaritoInstanceFinder.QuaritoLobbyNetwork;
            // Builds a room with the given number of other members, each a bare NetworkObject, so
            // a room is full when its members reach max.
            RoomDetails Room(string name, int max, int others)
            {
                var room = new RoomDetails(name, "", false, max);
                for (int i = 0; i < others; i++) room.Members.Add(new GameObject("other").AddComponent<NetworkObject>());
                return room;
            }
            void JoinRandom()
            {
                Player.Settle();                // the call below runs on the loop's context, as the game's calls do
                lobby.JoinRandomRoom();
                Player.Settle();
            }

            // The list is a full room, an open room with one member, and an open empty one. The
            // first one not full is joined and marked started.
            lobby.CreatedRooms.Clear();
            lobby.CreatedRooms.AddRange(new[] { Room("full", 1, 1), Room("open", 3, 1), Room("also open", 3, 0) });
            JoinRandom();
            Assert.Equal("open", lobby._currentRoom.Name);
            Assert.True(lobby.CreatedRooms[1].IsStarted);

            // Both are now full: open at 2 of 2 counting the local player, the other at 1 of 1. A
            // fourth room is created and joined, and open keeps only its other member once the
            // local player leaves.
            lobby.CreatedRooms[1].MaxPlayers = 2;
            lobby.CreatedRooms[2] = Room("also open", 1, 1);
            JoinRandom();
            Assert.Equal("Default Quarito3", lobby._currentRoom.Name);
            Assert.Equal(4, lobby.CreatedRooms.Count);
            Assert.Single(lobby.CreatedRooms[1].Members);

            // With every room full and the list at 30, no room is created and the local player
            // stays where it is.
            lobby.CreatedRooms[1].MaxPlayers = 1;
            lobby.CreatedRooms[3].MaxPlayers = 1;
            while (lobby.CreatedRooms.Count < 30) lobby.CreatedRooms.Add(Room("busy", 1, 1));
            JoinRandom();
            Assert.Equal("Default Quarito3", lobby._currentRoom.Name);
            Assert.Equal(30, lobby.CreatedRooms.Count);
        }
    }
}
