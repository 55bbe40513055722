// Stand-in game server (not the real backend): the matchmaker behind the game's WebSocket events.
// "FindMatchSingle" (body: Main.ReadyMessage) puts a signed-in player whose find-match version is the
// server's in the queue, unless find-match maintenance is on; once the player has waited the data
// file's waitSeconds, the waiting players (oldest first), with bots up to the round size, are pushed
// "FoundMatch" (body: Core.Proto.MatchFoundResponseProto). "CancelMatchingSingle" takes the player out
// of the queue and pushes "CancelledMatching" (body: Main.CancelMatchingMessage).
// The messages are read and written with Google.Protobuf's coded streams, by the field numbers of
// their schema (proto/main.proto; src/Core/Proto/MatchReflection.cs for the Core.Proto messages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;

namespace StandInServer
{
    /// <summary>The data file's matchmaking settings.</summary>
    public class MatchMakingConfig
    {
        public int findMatchVersion;
        public double waitSeconds;
        /// <summary>Players per round, round by round; the first is the room's size.</summary>
        public List<int> playersPerRound;
        public int bestRegion;
        /// <summary>The map catalogue: one map a round is drawn from it.</summary>
        public List<MapEntry> maps;
    }

    public class MapEntry
    {
        public int mapId;
        /// <summary>The game's MapDifficultyEnum: 1 easy, 2 medium, 3 hard.</summary>
        public int mapDifficulty;
    }

    public class MatchMaking
    {
        public const string FindEvent = "FindMatchSingle", FoundEvent = "FoundMatch";
        public const string CancelEvent = "CancelMatchingSingle", CancelledEvent = "CancelledMatching";

        /// <summary>The players waiting for a match (user ids), oldest first (under ServerState.Sync).</summary>
        public readonly List<string> Queue = new List<string>();

        readonly ServerState state;
        readonly SocketService sockets;
        MatchMakingConfig Config => state.Data.matchMaking;

        public MatchMaking(ServerState state, SocketService sockets)
        {
            this.state = state;
            this.sockets = sockets;
            sockets.Events[FindEvent] = Find;
            sockets.Events[CancelEvent] = Cancel;
        }

        byte[] Find(SocketCall call)
        {
            string user = null;
            int version = 0;
            var input = new CodedInputStream(call.Body);
            for (uint tag; (tag = input.ReadTag()) != 0;)
            {
                if (tag >> 3 == 1) user = input.ReadString();
                else if (tag >> 3 == 2) version = input.ReadInt32();
                else input.SkipLastField();
            }
            if (state.Data.version.maintenance.findMatch) throw ServerState.Fail(503, ErrorCode.Error, "find match is under maintenance");
            if (user != call.UserId) throw ServerState.Bad("the ready message is not the signed-in player's");
            if (version != Config.findMatchVersion) throw ServerState.Bad($"find match version {version} is not {Config.findMatchVersion}");
            if (Queue.Contains(user)) throw ServerState.Bad("already matching");
            Queue.Add(user);
            var wait = TimeSpan.FromSeconds(Config.waitSeconds);
            Task.Run(async () =>
            {
                await Task.Delay(wait);
                lock (state.Sync) Form(user);
            });
            return null;
        }

        byte[] Cancel(SocketCall call)
        {
            if (!Queue.Remove(call.UserId)) throw ServerState.Bad("not matching");
            sockets.Push(call.UserId, SocketService.Game, CancelledEvent, Message(o => Write(o, 1, call.UserId)));
            return null;
        }

        /// <summary>When the player has waited and is still queued: a match of the waiting players, oldest first, with bots up to the room's size, pushed to each.</summary>
        void Form(string waited)
        {
            if (!Queue.Contains(waited)) return;
            int size = Config.playersPerRound[0];
            var humans = Queue.Take(size).Select(state.FindById).ToList();
            Queue.RemoveRange(0, humans.Count);
            var skins = state.Data.minionConfigs.minions.SelectMany(h => h.skins).Select(s => s.id).ToList();
            var maps = Config.maps.OrderBy(_ => state.Random.Next()).Take(Config.playersPerRound.Count).ToList();
            var body = Message(o =>
            {
                Write(o, 1, state.NewId("match-"));
                foreach (var p in humans)
                {
                    var hero = p.minions.FirstOrDefault(m => m.id == p.selectedMinion) ?? p.minions.First();
                    Write(o, 2, Message(i => PlayerInfo(i, p.id, p.nickname, hero.skinId, hero.id, hero.level, 0, hero.cosmeticUsing)));
                }
                for (int n = humans.Count + 1; n <= size; n++)
                {
                    int skin = skins[state.Random.Next(skins.Count)];
                    Write(o, 2, Message(i => PlayerInfo(i, "bot-" + n, "Bot " + n, skin, "", 1, 1 + state.Random.Next(3), new CosmeticSlots { SkinID = skin })));
                }
                Write(o, 5, Config.bestRegion);
                foreach (var map in maps) Write(o, 6, Message(m => { Write(m, 1, map.mapId); Write(m, 2, map.mapDifficulty); }));
                foreach (int count in Config.playersPerRound) Write(o, 7, count);
            });
            foreach (var p in humans) sockets.Push(p.id, SocketService.Game, FoundEvent, body);
        }

        /// <summary>A PlayerInfoMatchProto: id 1, skin 6, hero level 8, name 12, hero id 16, brain type 20 (0: a player), cosmetics 23.</summary>
        static void PlayerInfo(CodedOutputStream o, string id, string name, int skin, string heroId, int level, int brainType, CosmeticSlots worn)
        {
            Write(o, 1, id);
            Write(o, 6, skin);
            Write(o, 8, level);
            Write(o, 12, name);
            Write(o, 16, heroId);
            Write(o, 20, brainType);
            // CosmeticUsingProto: back bling 1, dance 2, fly craft 3, footprint 4, glow 5.
            Write(o, 23, Message(c =>
            {
                Write(c, 1, worn.BackBlingID); Write(c, 2, worn.DanceID); Write(c, 3, worn.FlyCraftID);
                Write(c, 4, worn.FootprintID); Write(c, 5, worn.GlowID);
            }));
        }

        static byte[] Message(Action<CodedOutputStream> write)
        {
            var stream = new MemoryStream();
            var output = new CodedOutputStream(stream);
            write(output);
            output.Flush();
            return stream.ToArray();
        }

        static void Write(CodedOutputStream o, int field, int value)
        {
            o.WriteTag(field, WireFormat.WireType.Varint);
            o.WriteInt32(value);
        }

        static void Write(CodedOutputStream o, int field, string value)
        {
            o.WriteTag(field, WireFormat.WireType.LengthDelimited);
            o.WriteString(value ?? "");
        }

        static void Write(CodedOutputStream o, int field, byte[] message)
        {
            o.WriteTag(field, WireFormat.WireType.LengthDelimited);
            o.WriteBytes(ByteString.CopyFrom(message));
        }
    }
}
