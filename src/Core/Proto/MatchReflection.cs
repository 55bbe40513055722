#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Core.Proto {

  /// <summary>Holder for reflection information generated from Match.proto</summary>
  public static class MatchReflection {
    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor, before any member of the class can be read. If
    /// FromGeneratedCode throws during that one run, the runtime marks the type as failed. Every
    /// later access to Descriptor then throws TypeInitializationException instead of seeing a null
    /// field, so callers never observe a half-built descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property is what triggers the static constructor on first use. The constructor
    /// reads CommonReflection.Descriptor, so Common's descriptor is always initialized before this
    /// one. Keep that dependency list in step with whatever the serialized descriptor imports, or
    /// descriptor construction fails at that point.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the same instance on every call with no locking or lazy check. The runtime runs a
      // static constructor exactly once and blocks other threads until it finishes, so concurrent
      // first reads all see the fully built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once per application domain, on first access to any static member of the class. Because
    /// every message and enum registered below is linked into one descriptor here, a mismatch
    /// anywhere in the type table surfaces as a single initialization failure. That failure then
    /// shows up on the first use of any of these types.
    /// </summary>
    static MatchReflection() {
      // FromGeneratedCode takes three inputs: the decoded descriptor bytes, the array of
      // dependency descriptors (here just Common), and one root GeneratedClrTypeInfo. That root
      // lists the two top-level enums, passes null for extensions, and holds one entry per
      // top-level message. The message entries are matched to the serialized messages by position,
      // so their order must follow the order in the blob. Each entry takes the CLR type, its
      // static Parser, the property names in field order, the oneof names, and then nested enums,
      // extensions and nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
        global::System.Convert.FromBase64String(
          "CgtNYXRjaC5wcm90bxIKY29yZS5wcm90bxoMQ29tbW9uLnByb3RvIv4BCgpU" +
          "aWNrZXREYXRhEhAKCHBsYXllcklkGAEgASgJEiYKCGdhbWVNb2RlGAIgASgO" +
          "MhQuY29yZS5wcm90by5HYW1lTW9kZRIqCgppbkdhbWVNb2RlGAMgASgOMhYu" +
          "Y29yZS5wcm90by5JbkdhbWVNb2RlEg8KB2V2ZW50SWQYBCABKAkSMQoHcGxh" +
          "eWVycxgFIAMoCzIgLmNvcmUucHJvdG8uUGxheWVySW5mb01hdGNoUHJvdG8S" +
          "DwoHcmVnaW9ucxgGIAMoBRIPCgdwYXJ0eUlkGAcgASgJEhAKCHRpY2tldElk" +
          "GAggASgJEhIKCmNyZWF0ZVRpbWUYCSABKAMi+wEKF01hdGNoTWFraW5nUmVx" +
          "dWVzdFByb3RvEhAKCHBsYXllcklkGAQgASgJEg8KB3BhcnR5SWQYBSABKAkS" +
          "JgoIZ2FtZU1vZGUYASABKA4yFC5jb3JlLnByb3RvLkdhbWVNb2RlEioKCmlu" +
          "R2FtZU1vZGUYAiABKA4yFi5jb3JlLnByb3RvLkluR2FtZU1vZGUSEAoIdHJv" +
          "cGhpZXMYAyABKAUSDwoHcmVnaW9ucxgGIAMoBRIxCgdwbGF5ZXJzGAcgAygL" +
          "MiAuY29yZS5wcm90by5QbGF5ZXJJbmZvTWF0Y2hQcm90bxITCgtpc1BsYXlB" +
          "Z2FpbhgIIAEoCCJNChhNYXRjaE1ha2luZ0RhdGFQbGF5QWdhaW4SMQoHcGxh" +
          "eWVycxgBIAMoCzIgLmNvcmUucHJvdG8uUGxheWVySW5mb01hdGNoUHJvdG8i" +
          "fQoURGF0YVBsYXlBZ2FpblN1Y2Nlc3MSEAoIdGlja2V0SWQYASABKAkSFgoO" +
          "dHJvcGh5TWF0Y2hpbmcYAiABKAUSDwoHcGxheWVycxgDIAMoCRIqCgppbkdh" +
          "bWVNb2RlGAQgASgOMhYuY29yZS5wcm90by5JbkdhbWVNb2RlIo4CChdNYXRj" +
          "aEZvdW5kUmVzcG9uc2VQcm90bxIPCgdtYXRjaElkGAEgASgJEjEKB3BsYXll" +
          "cnMYAiADKAsyIC5jb3JlLnByb3RvLlBsYXllckluZm9NYXRjaFByb3RvEiYK" +
          "CGdhbWVNb2RlGAMgASgOMhQuY29yZS5wcm90by5HYW1lTW9kZRIqCgppbkdh" +
          "bWVNb2RlGAQgASgOMhYuY29yZS5wcm90by5JbkdhbWVNb2RlEhIKCmJlc3RS" +
          "ZWdpb24YBSABKAUSKAoGbWFwSWRzGAYgAygLMhguY29yZS5wcm90by5NYXBE" +
          "YXRhUHJvdG8SHQoVTGlzdE1heFBsYXllclBlclJvdW5kGAcgAygFIlMKDE1h" +
          "cERhdGFQcm90bxINCgVtYXBJZBgBIAEoBRI0Cg1tYXBEaWZmaWN1bHR5GAIg" +
          "ASgOMh0uY29yZS5wcm90by5NYXBEaWZmaWN1bHR5RW51bSJkChdNYXRjaERh" +
          "dGFCYXR0bGVMb2dQcm90bxITCgt0aW1lRW5kR2FtZRgBIAEoBRI0CgdwbGF5" +
          "ZXJzGAIgAygLMiMuY29yZS5wcm90by5QbGF5ZXJJbmZvRW5kTWF0Y2hQcm90" +
          "byIsChZNYXRjaFN0YXJ0UmVxdWVzdFByb3RvEhIKCmJlc3RSZWdpb24YASAB" +
          "KAUiXQoUTWF0Y2hFbmRSZXF1ZXN0UHJvdG8SDwoHbWF0Y2hJZBgBIAEoCRI0" +
          "CgdwbGF5ZXJzGAIgAygLMiMuY29yZS5wcm90by5QbGF5ZXJJbmZvRW5kTWF0" +
          "Y2hQcm90byLiAQoXUGxheWVySW5mb0VuZE1hdGNoUHJvdG8SEAoIcGxheWVy" +
          "SWQYASABKAkSDgoGdGVhbUlkGAIgASgFEhQKDGhhc1N1cGVyU3RhchgDIAEo" +
          "CBINCgVpc0JvdBgEIAEoCBINCgVzY29yZRgFIAEoBRIMCgRyYW5rGAYgASgF" +
          "EhMKC2NvbGxlY3Rpb25zGAcgAygFEgwKBGhlcm8YCCABKAUSDgoGc2tpbGwx" +
          "GAkgASgFEg4KBnNraWxsMhgKIAEoBRIMCgRza2luGAsgASgFEhIKCnBsYXll" +
          "ck5hbWUYDCABKAkilgIKFk1hdGNoRGF0YVJlc3BvbnNlUHJvdG8SDwoHbWF0" +
          "Y2hJZBgBIAEoCRI4CgliYXR0bGVMb2cYAiABKAsyIy5jb3JlLnByb3RvLk1h" +
          "dGNoRGF0YUJhdHRsZUxvZ1Byb3RvSAASNwoNZGF0YVJlY29ubmVjdBgDIAEo" +
          "CzIeLmNvcmUucHJvdG8uTWF0Y2hEYXRhUmVjb25uZWN0SAASFwoNbWF0Y2hO" +
          "b3RTdGFydBgEIAEoCEgAEiYKCGdhbWVNb2RlGAUgASgOMhQuY29yZS5wcm90" +
          "by5HYW1lTW9kZRIqCgppbkdhbWVNb2RlGAYgASgOMhYuY29yZS5wcm90by5J" +
          "bkdhbWVNb2RlQgsKCWRhdGFNYXRjaCI3ChJNYXRjaERhdGFSZWNvbm5lY3QS" +
          "EQoJdGltZVN0YXJ0GAEgASgFEg4KBnJlZ2lvbhgCIAEoBSLpAwoUUGxheWVy" +
          "SW5mb01hdGNoUHJvdG8SEAoIcGxheWVySWQYASABKAkSDwoHcGFydHlJZBgC" +
          "IAEoCRISCgpoZXJvVHlwZUlkGAMgASgFEg4KBnNraWxsMRgEIAEoBRIOCgZz" +
          "a2lsbDIYBSABKAUSDAoEc2tpbhgGIAEoBRIQCgh0cm9waGllcxgHIAEoBRIR" +
          "CgloZXJvTGV2ZWwYCCABKAUSEwoLc2tpbGwxTGV2ZWwYCSABKAUSEwoLc2tp" +
          "bGwyTGV2ZWwYCiABKAUSDwoHcmVnaW9ucxgLIAMoBRISCgpwbGF5ZXJOYW1l" +
          "GAwgASgJEhAKCGF2YXRhcklkGA0gASgFEg8KB2ZyYW1lSWQYDiABKAUSDwoH" +
          "Z3VpbGRJZBgPIAEoCRIOCgZoZXJvSWQYECABKAkSFgoOaXNTcGVjaWFsRXZl" +
          "bnQYESABKAgSFQoNYmVoYXZpb3JQb2ludBgSIAEoBRIWCg50cm9waHlNYXRj" +
          "aGluZxgTIAEoBRIRCglicmFpblR5cGUYFCABKAUSDgoGdGVhbUlEGBUgASgF" +
          "EhMKC2JhdHRsZUNvdW50GBYgASgFEjUKDWNvc21ldGljVXNpbmcYFyABKAsy" +
          "Hi5jb3JlLnByb3RvLkNvc21ldGljVXNpbmdQcm90byKHAQoSQ29zbWV0aWNV" +
          "c2luZ1Byb3RvEhEKCWJhY2tCbGluZxgBIAEoBRINCgVkYW5jZRgCIAEoBRIQ" +
          "CghmbHlDcmFmdBgDIAEoBRIRCglmb290cHJpbnQYBCABKAUSDAoEZ2xvdxgF" +
          "IAEoBRINCgVzcHJheRgGIAEoBRINCgV2b2ljZRgHIAEoBSI5ChNEZWxldGVU" +
          "aWNrZXRTdWNjZXNzEhAKCHBsYXllcklkGAEgASgJEhAKCHRpY2tldElkGAIg" +
          "ASgJIpoBChFNYXRjaFByb3RvUGFja2FnZRIQCghwbGF5ZXJJZBgBIAEoCRIP" +
          "CgdwYXJ0eUlkGAUgASgJEg4KBGRhdGEYAiABKAxIABI2Cg9saXN0RXJyb3JQ" +
          "bGF5ZXIYAyABKAsyGy5jb3JlLnByb3RvLkxpc3RFcnJvclBsYXllckgAEhMK" +
          "CWVycm9yQ29kZRgEIAEoBUgAQgUKA3JlcyJ0Cg9UaWNrZXREYXRhQ2FjaGUS" +
          "KgoKaW5HYW1lTW9kZRgBIAEoDjIWLmNvcmUucHJvdG8uSW5HYW1lTW9kZRIQ" +
          "Cgh0cm9waGllcxgCIAEoBRIRCglwbGF5ZXJJZHMYAyADKAkSEAoIdGlja2V0" +
          "SWQYBCABKAkiowEKD0xpc3RFcnJvclBsYXllchI9CgxlcnJvclBsYXllcnMY" +
          "ASADKAsyJy5jb3JlLnByb3RvLkxpc3RFcnJvclBsYXllci5FcnJvclBsYXll" +
          "chpRCgtFcnJvclBsYXllchIOCgZ1c2VySWQYASABKAkSMgoObWF0Y2hFcnJv" +
          "ckNvZGUYAiABKA4yGi5jb3JlLnByb3RvLk1hdGNoRXJyb3JDb2RlImkKGE1h" +
          "dGNoUHJvdG9WZXJzaW9uUGFja2FnZRIQCghwbGF5ZXJJZBgBIAEoCRIOCgRk" +
          "YXRhGAIgASgMSAASEwoJZXJyb3JDb2RlGAMgASgFSAASDwoHdmVyc2lvbhgE" +
          "IAEoBUIFCgNyZXMiXAoSQ2FuY2VsTWF0Y2hSZXF1ZXN0EhAKCHBsYXllcklk" +
          "GAEgASgJEhAKCHRpY2tldElkGAIgASgJEg4KBnRyb3BoeRgDIAEoBRISCgpp" +
          "bkdhbWVNb2RlGAQgASgFIs0BCg5NYXRjaEV4dGVuc2lvbhITCgttaW5Ucm9w" +
          "aGllcxgBIAEoBRITCgttYXhUcm9waGllcxgCIAEoBRISCgptaW5QbGF5ZXJz" +
          "GAMgASgFEhIKCm1heFBsYXllcnMYBCABKAUSDwoHbWF4VGVhbRgFIAEoBRIU" +
          "Cgxjb3VudFBsYXllcnMYBiABKAUSDgoGbnVtQm90GAcgASgFEhUKDXBsYXll" +
          "clBlclRlYW0YCCABKAUSGwoTbWF0Y2hGb3VuZFRpbWVzdGFtcBgJIAEoAyIi" +
          "Cg1FbXB0eVJlc3BvbnNlEhEKCWVycm9yQ29kZRgBIAEoBSqXBQoOTWF0Y2hF" +
          "cnJvckNvZGUSDQoJTV9TVUNDRVNTEAASCwoHTV9FUlJPUhBjEiMKH0NBTk5P" +
          "VF9DQU5DRUxfV0hFTl9OT1RfTUFUQ0hJTkcQARIUChBBTFJFQURZX01BVENI" +
          "SU5HEAISJQohQ0FOTk9UX0NBTkNFTF9CRUNBVVNFX01BVENIX0ZPVU5EEAMS" +
          "EQoNTUFUQ0hfSU5WQUxJRBAEEhkKFU1BVENIX0FMUkVBRFlfU1RBUlRFRBAF" +
          "EhUKEU1BVENIX0FMUkVBRFlfRU5EEAcSFwoTRklORF9NQVRDSF9USU1FX09V" +
          "VBAIEhoKFkZJTkRfTUFUQ0hfUEFSVFlfRVJST1IQCRIdChlSRUFMX0NBTkNF" +
          "TF9NQVRDSF9TVUNDRVNTEGQSIQodVVNFUl9IQVZFX0JFRU5fQkFOTkVEX0ZP" +
          "UkVWRVIQeRIjCh9VU0VSX0hBVkVfQkVFTl9CQU5ORURfRklORE1BVENIEHoS" +
          "GwoXSEVST19JU19PTl9NQVJLRVRfUExBQ0UQexIrCidPTkVfT0ZfVEhFX1BM" +
          "QVlFUlNfRElEX05PVF9TRU5UX1JFUVVFU1QQfBIxCi1BQ0NPVU5UX0lTX0NV" +
          "UlJFTlRMWV9PTkxJTkVfT05fQU5PVEhFUl9ERVZJQ0UQfRITCg5IRVJPX05P" +
          "VF9PV05FUhDCFxIXChJIRVJPX05PVF9BVkFJTEFCTEUQwxcSFQoQV1JPTkdf" +
          "SEVST19NT0RFTBDOFxIVChBIRVJPX1JFTlRFRF9JVEVNELAYEhUKEEhFUk9f" +
          "SVNfRk9SX1JFTlQQtBgSGwoWSEVST19NQVhfQkFUVExFX1JFTlRFRBC1GBIZ" +
          "ChRIRVJPX1JFVFVSTklOR19PV05FUhC3GCo9ChFNYXBEaWZmaWN1bHR5RW51" +
          "bRIICgROb25lEAASCAoERWFzeRABEgoKBk1lZGl1bRACEggKBEhhcmQQAzKe" +
          "AgoMTWF0Y2hTZXJ2aWNlEmEKFkNyZWF0ZU1hdGNoV2l0aFZlcnNpb24SJC5j" +
          "b3JlLnByb3RvLk1hdGNoUHJvdG9WZXJzaW9uUGFja2FnZRodLmNvcmUucHJv" +
          "dG8uTWF0Y2hQcm90b1BhY2thZ2UiADABElYKElJlZ2lzdGVyTWF0Y2hGb3Vu" +
          "ZBIdLmNvcmUucHJvdG8uTWF0Y2hQcm90b1BhY2thZ2UaHS5jb3JlLnByb3Rv" +
          "Lk1hdGNoUHJvdG9QYWNrYWdlIgAwARJTChFDYW5jZWxNYXRjaE1ha2luZxId" +
          "LmNvcmUucHJvdG8uTWF0Y2hQcm90b1BhY2thZ2UaHS5jb3JlLnByb3RvLk1h" +
          "dGNoUHJvdG9QYWNrYWdlIgAyugEKEk1hdGNoSGFuZGxlU2VydmljZRJQCg9I" +
          "YW5kbGVQbGF5QWdhaW4SIC5jb3JlLnByb3RvLkRhdGFQbGF5QWdhaW5TdWNj" +
          "ZXNzGhkuY29yZS5wcm90by5FbXB0eVJlc3BvbnNlIgASUgoSSGFuZGxlRGVs" +
          "ZXRlVGlja2V0Eh8uY29yZS5wcm90by5EZWxldGVUaWNrZXRTdWNjZXNzGhku" +
          "Y29yZS5wcm90by5FbXB0eVJlc3BvbnNlIgAyYgoUTWF0Y2hEaXJlY3RvclNl" +
          "cnZpY2USSgoMQ2FuY2VsVGlja2V0Eh0uY29yZS5wcm90by5NYXRjaFByb3Rv" +
          "UGFja2FnZRoZLmNvcmUucHJvdG8uRW1wdHlSZXNwb25zZSIAQjYKCmNvcmUu" +
          "cHJvdG9CCk1hdGNoUHJvdG9IAVoaLi4vaW50ZXJuYWwvcGtnL3Byb3RvL2Nv" +
          "cmViBnByb3RvMw=="),
              new pbr::FileDescriptor[] { global::Core.Proto.CommonReflection.Descriptor, },
              new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Core.Proto.MatchErrorCode), typeof(global::Core.Proto.MapDifficultyEnum), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.TicketData), global::Core.Proto.TicketData.Parser, new[]{ "PlayerId", "GameMode", "InGameMode", "EventId", "Players", "Regions", "PartyId", "TicketId", "CreateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchMakingRequestProto), global::Core.Proto.MatchMakingRequestProto.Parser, new[]{ "PlayerId", "PartyId", "GameMode", "InGameMode", "Trophies", "Regions", "Players", "IsPlayAgain" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchMakingDataPlayAgain), global::Core.Proto.MatchMakingDataPlayAgain.Parser, new[]{ "Players" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.DataPlayAgainSuccess), global::Core.Proto.DataPlayAgainSuccess.Parser, new[]{ "TicketId", "TrophyMatching", "Players", "InGameMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchFoundResponseProto), global::Core.Proto.MatchFoundResponseProto.Parser, new[]{ "MatchId", "Players", "GameMode", "InGameMode", "BestRegion", "MapIds", "ListMaxPlayerPerRound" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MapDataProto), global::Core.Proto.MapDataProto.Parser, new[]{ "MapId", "MapDifficulty" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchDataBattleLogProto), global::Core.Proto.MatchDataBattleLogProto.Parser, new[]{ "TimeEndGame", "Players" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchStartRequestProto), global::Core.Proto.MatchStartRequestProto.Parser, new[]{ "BestRegion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchEndRequestProto), global::Core.Proto.MatchEndRequestProto.Parser, new[]{ "MatchId", "Players" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerInfoEndMatchProto), global::Core.Proto.PlayerInfoEndMatchProto.Parser, new[]{ "PlayerId", "TeamId", "HasSuperStar", "IsBot", "Score", "Rank", "Collections", "Hero", "Skill1", "Skill2", "Skin", "PlayerName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchDataResponseProto), global::Core.Proto.MatchDataResponseProto.Parser, new[]{ "MatchId", "BattleLog", "DataReconnect", "MatchNotStart", "GameMode", "InGameMode" }, new[]{ "DataMatch" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchDataReconnect), global::Core.Proto.MatchDataReconnect.Parser, new[]{ "TimeStart", "Region" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerInfoMatchProto), global::Core.Proto.PlayerInfoMatchProto.Parser, new[]{ "PlayerId", "PartyId", "HeroTypeId", "Skill1", "Skill2", "Skin", "Trophies", "HeroLevel", "Skill1Level", "Skill2Level", "Regions", "PlayerName", "AvatarId", "FrameId", "GuildId", "HeroId", "IsSpecialEvent", "BehaviorPoint", "TrophyMatching", "BrainType", "TeamID", "BattleCount", "CosmeticUsing" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.CosmeticUsingProto), global::Core.Proto.CosmeticUsingProto.Parser, new[]{ "BackBling", "Dance", "FlyCraft", "Footprint", "Glow", "Spray", "Voice" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.DeleteTicketSuccess), global::Core.Proto.DeleteTicketSuccess.Parser, new[]{ "PlayerId", "TicketId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchProtoPackage), global::Core.Proto.MatchProtoPackage.Parser, new[]{ "PlayerId", "PartyId", "Data", "ListErrorPlayer", "ErrorCode" }, new[]{ "Res" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.TicketDataCache), global::Core.Proto.TicketDataCache.Parser, new[]{ "InGameMode", "Trophies", "PlayerIds", "TicketId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ListErrorPlayer), global::Core.Proto.ListErrorPlayer.Parser, new[]{ "ErrorPlayers" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ListErrorPlayer.Types.ErrorPlayer), global::Core.Proto.ListErrorPlayer.Types.ErrorPlayer.Parser, new[]{ "UserId", "MatchErrorCode" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchProtoVersionPackage), global::Core.Proto.MatchProtoVersionPackage.Parser, new[]{ "PlayerId", "Data", "ErrorCode", "Version" }, new[]{ "Res" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.CancelMatchRequest), global::Core.Proto.CancelMatchRequest.Parser, new[]{ "PlayerId", "TicketId", "Trophy", "InGameMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.MatchExtension), global::Core.Proto.MatchExtension.Parser, new[]{ "MinTrophies", "MaxTrophies", "MinPlayers", "MaxPlayers", "MaxTeam", "CountPlayers", "NumBot", "PlayerPerTeam", "MatchFoundTimestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.EmptyResponse), global::Core.Proto.EmptyResponse.Parser, new[]{ "ErrorCode" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
