#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Core.Proto {

  /// <summary>Holder for reflection information generated from Common.proto</summary>
  public static class CommonReflection {
    #region Descriptor
    /// <summary>File descriptor for Common.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property triggers the static constructor, because C# runs an explicit static
      // constructor before the first access to any static member of the class. After that, every
      // read returns the same instance. If construction threw, each access throws
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, at the end of the static constructor, and not written anywhere else in this
    /// class, so every caller of Descriptor shares this one instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, before the class is first used. The runtime lets only one
    /// thread run it, so concurrent first readers of Descriptor all see the finished value. The
    /// decode step must come first, because FromGeneratedCode needs the complete serialized bytes.
    /// Any exception here, such as a FormatException from malformed Base64 or a descriptor the
    /// protobuf runtime rejects, leaves the class unusable for the rest of the process.
    /// </summary>
    static CommonReflection() {
      // The serialized descriptor is stored as Base64 text split across string pieces, which
      // string.Concat joins into one string before Convert.FromBase64String turns it into bytes.
      // The break points carry no meaning, but the joined text must stay valid Base64, with a
      // length that is a multiple of four and padding only at the end, or decoding throws
      // FormatException. Changing any piece changes the descriptor itself, and the descriptor must
      // stay consistent with the CLR types and property names listed below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxDb21tb24ucHJvdG8SCmNvcmUucHJvdG8i1AIKD1BsYXllckluZm9Qcm90",
            "bxIoCgZzdGF0dXMYCyABKA4yGC5jb3JlLnByb3RvLlBsYXllclN0YXR1cxIQ",
            "CghwbGF5ZXJJZBgBIAEoCRISCgpwbGF5ZXJOYW1lGAIgASgJEhAKCGF2YXRh",
            "cklkGAMgASgFEhUKDWF2YXRhckZyYW1lSWQYBCABKAUSEQoJZ3VpbGROYW1l",
            "GAYgASgJEhQKDGd1aWxkQmFkZ2VJZBgHIAEoBRIRCglndWlsZFJvbGUYCCAB",
            "KAUSDwoHY291bnRyeRgJIAEoCRIVCg10b3RhbFRyb3BoaWVzGAogASgFEhIK",
            "Cmxhc3RPbmxpbmUYDCABKAUSDQoFaXNETkQYDSABKAgSHAoUYmF0dGxlV2Vl",
            "a2x5Q2hhbXBpb24YDiABKAUSIwobaGlzdG9yeUJhdHRsZVdlZWtseUNoYW1w",
            "aW9uGA8gASgFIjUKFVBsYXllclJlZ2lvbkluZm9Qcm90bxIOCgZyZWdpb24Y",
            "ASABKAUSDAoEcGluZxgDIAEoBSKOAQoTUGxheWVyR2FtZUluZm9Qcm90bxIM",
            "CgRoZXJvGAEgASgFEg4KBnNraWxsMRgCIAEoBRIOCgZza2lsbDIYAyABKAUS",
            "DAoEc2tpbhgEIAEoBRIRCgloZXJvTGV2ZWwYBSABKAUSEwoLc2tpbGwxTGV2",
            "ZWwYBiABKAUSEwoLc2tpbGwyTGV2ZWwYByABKAUi9QEKDkd1aWxkSW5mb1By",
            "b3RvEg8KB2d1aWxkSWQYASABKAkSEwoLbGlzdFBsYXllcnMYAiADKAkSFwoP",
            "dHJvcGhpZVJlcXVpcmVkGAMgASgFEgwKBHR5cGUYBCABKAUSEwoLY291bnRN",
            "ZW1iZXIYBSABKAUSEQoJbWF4TWVtYmVyGAYgASgFEg0KBWxldmVsGAcgASgF",
            "EhQKDHN1YkNvbnRpbmVudBgIIAEoCRIPCgdiYWRnZUlkGAkgASgFEhEKCWd1",
            "aWxkTmFtZRgKIAEoCRIPCgdjb3VudHJ5GAsgASgJEhQKDHRvdGFsVHJvcGhp",
            "ZRgMIAEoBSJNCg9QbGF5ZXJTdGF0dXNSZXMSEAoIcGxheWVySWQYASABKAkS",
            "KAoGc3RhdHVzGAIgASgOMhguY29yZS5wcm90by5QbGF5ZXJTdGF0dXMifwoN",
            "Q2hhdEluZm9Qcm90bxIQCghwbGF5ZXJJZBgBIAEoCRIPCgdjb250ZW50GAIg",
            "ASgJEhAKCHRpbWVTcGFuGAMgASgFEhIKCnBsYXllck5hbWUYBCABKAkSEAoI",
            "YXZhdGFySUQYBSABKAUSEwoLYXZhdGFyRnJhbWUYBiABKAUiIgoNUmVzcG9u",
            "c2VQcm90bxIRCgllcnJvckNvZGUYASABKAUirQIKD1ByZXBhcmVSZXFQcm90",
            "bxIQCghwbGF5ZXJJZBgBIAEoCRISCgpsaXN0RnJpZW5kGAIgAygJEhIKCnBs",
            "YXllck5hbWUYBSABKAkSDwoHZ3VpbGRJRBgGIAEoCRIUCgx0b3RhbFRyb3Bo",
            "aWUYByABKAUSMwoJc3RhdGlzdGljGAggASgLMiAuY29yZS5wcm90by5QbGF5",
            "ZXJTdGF0aXN0aWNQcm90bxIOCgZhdmF0YXIYCSABKAUSEwoLYXZhdGFyRnJh",
            "bWUYCiABKAUSDgoGc2Vhc29uGAsgASgFEhEKCWd1aWxkTmFtZRgMIAEoCRIP",
            "Cgdjb3VudHJ5GA0gASgJEg0KBWlzRE5EGA4gASgIEhwKFHNlYXNvbldlZWts",
            "eUNoYW1waW9uGA8gASgFIqQBChRQbGF5ZXJTdGF0aXN0aWNQcm90bxIPCgd2",
            "aWN0b3J5GAEgASgFEg4KBnN0cmVhaxgCIAEoBRILCgNtdnAYAyABKAUSEgoK",
            "dHJpcGxlS2lsbBgEIAEoBRIQCghtZWdhS2lsbBgFIAEoBRIRCglza2luQ291",
            "bnQYBiABKAUSEQoJaGVyb0NvdW50GAcgASgFEhIKCnNraWxsQ291bnQYCCAB",
            "KAUihQIKD1ByZXBhcmVSZXNQcm90bxIuCgllcnJvckNvZGUYASABKA4yGy5j",
            "b3JlLnByb3RvLkNvbW1vbkVycm9yQ29kZRIwCgtsaXN0UGxheWVycxgCIAMo",
            "CzIbLmNvcmUucHJvdG8uUGxheWVySW5mb1Byb3RvEhcKD2JhdHRsZUZyZXF1",
            "ZW5jeRgDIAEoAhIfChdjdXJTZWFzb25XZWVrbHlDaGFtcGlvbhgEIAEoBRIh",
            "ChlkYWlseUJhdHRsZVdlZWtseUNoYW1waW9uGAUgASgFEh8KF3RpbWVTdGFt",
            "cFdlZWtseUNoYW1waW9uGAYgASgDEhIKCnNlcnZlclRpbWUYByABKAMiRgoW",
            "TG9hZERhdGFTb2NpYWxSZXFQcm90bxIsCgtjaGFubmVsQ2hhdBgBIAMoDjIX",
            "LmNvcmUucHJvdG8uQ2hhbm5lbENoYXQiSgoWTG9hZERhdGFTb2NpYWxSZXNQ",
            "cm90bxIwCg9saXN0Q2hhbm5lbENoYXQYASADKAsyFy5jb3JlLnByb3RvLkxp",
            "c3RDaGF0UmVzIlsKDENoYXRSZXFQcm90bxIPCgdjb250ZW50GAEgASgJEigK",
            "B2NoYW5uZWwYAiABKA4yFy5jb3JlLnByb3RvLkNoYW5uZWxDaGF0EhAKCHRp",
            "bWVTcGFuGAMgASgFImcKDk9uQ2hhdFJlc1Byb3RvEisKCGNoYXRJbmZvGAEg",
            "ASgLMhkuY29yZS5wcm90by5DaGF0SW5mb1Byb3RvEigKB2NoYW5uZWwYAiAB",
            "KA4yFy5jb3JlLnByb3RvLkNoYW5uZWxDaGF0ImUKC0xpc3RDaGF0UmVzEiwK",
            "CWxpc3RDaGF0cxgBIAMoCzIZLmNvcmUucHJvdG8uQ2hhdEluZm9Qcm90bxIo",
            "CgdjaGFubmVsGAIgASgOMhcuY29yZS5wcm90by5DaGFubmVsQ2hhdCIeCg1M",
            "b2dpblJlcVByb3RvEg0KBXRva2VuGAEgASgJIkoKDFByb3RvUGFja2FnZRIO",
            "CgZhY3Rpb24YASABKAUSDgoEZGF0YRgCIAEoDEgAEhMKCWVycm9yQ29kZRgD",
            "IAEoBUgAQgUKA3JlcyIsChRVcGRhdGVHdWlsZEluZm9Qcm90bxIUCgxuZXdH",
            "dWlsZE5hbWUYASABKAkikwEKEkZyaWVuZFJlcXVlc3RQcm90bxISCgpyZWNl",
            "aXZlcklkGAEgASgJEhUKDXJlcXVlc3Rlck5hbWUYAiABKAkSGgoScmVxdWVz",
            "dGVyQXZhdGFyVXJsGAMgASgJEjYKEXBsYXllclJlcXVlc3RJbmZvGAQgASgL",
            "MhsuY29yZS5wcm90by5QbGF5ZXJJbmZvUHJvdG8iRgoWT25GcmllbmRSZXF1",
            "ZXN0ZWRQcm90bxIsCgdwcm9maWxlGAEgASgLMhsuY29yZS5wcm90by5QbGF5",
            "ZXJJbmZvUHJvdG8iLwoYQWNjZXB0RnJpZW5kUmVxdWVzdFByb3RvEhMKC3Jl",
            "cXVlc3RlcklkGAEgASgJInQKGEFjY2VwdEZyaWVuZFJlc3BvbmRQcm90bxIu",
            "CgxwbGF5ZXJTdGF0dXMYASABKA4yGC5jb3JlLnByb3RvLlBsYXllclN0YXR1",
            "cxIQCghmcmllbmRJRBgCIAEoCRIWCg5sYXN0VGltZU9ubGluZRgDIAEoBSJi",
            "ChxPbkZyaWVuZFJlcXVlc3RBY2NlcHRlZFByb3RvEhIKCmFjY2VwdGVySWQY",
            "ASABKAkSLgoMcGxheWVyU3RhdHVzGAIgASgOMhguY29yZS5wcm90by5QbGF5",
            "ZXJTdGF0dXMiMAoZRGVjbGluZUZyaWVuZFJlcXVlc3RQcm90bxITCgtyZXF1",
            "ZXN0ZXJJZBgBIAEoCSIyChxPbkZyaWVuZFJlcXVlc3REZWNsaW5lZFByb3Rv",
            "EhIKCmRlY2xpbmVySWQYASABKAkiIQoNVW5mcmllbmRQcm90bxIQCghmcmll",
            "bmRJZBgBIAEoCSI7ChRJbml0RnJpZW5kc0xpc3RQcm90bxIRCglmcmllbmRJ",
            "ZHMYASADKAkSEAoIb3RoZXJJZHMYAiADKAkiKwobU2VhcmNoUGxheWVyc0J5",
            "TmFtZVJlcVByb3RvEgwKBG5hbWUYASABKAkiTwobU2VhcmNoUGxheWVyc0J5",
            "TmFtZVJlc1Byb3RvEjAKC3BsYXllcnNMaXN0GAEgAygLMhsuY29yZS5wcm90",
            "by5QbGF5ZXJJbmZvUHJvdG8ieQoSSW5pdEZyaWVuZHNMaXN0UmVzEjAKC3Bs",
            "YXllcnNJbmZvGAEgAygLMhsuY29yZS5wcm90by5QbGF5ZXJJbmZvUHJvdG8S",
            "MQoMb3RoZXJzU3RhdHVzGAIgAygLMhsuY29yZS5wcm90by5QbGF5ZXJTdGF0",
            "dXNSZXMiTQoOQ2hhbm5lbFBhY2thZ2USEAoIcGxheWVySUQYASABKAkSKQoH",
            "cGFja2FnZRgCIAEoCzIYLmNvcmUucHJvdG8uUHJvdG9QYWNrYWdlIiYKEkdl",
            "dE90aGVyUGxheWVySW5mbxIQCghwbGF5ZXJJZBgBIAEoCSI+ChVHZXRPdGhl",
            "clBsYXllckluZm9SZXMSEAoIYXZhdGFySUQYASABKAUSEwoLYXZhdGFyRnJh",
            "bWUYAiABKAUicwoQUGxheWVyU3VnZ2VzdGlvbhIKCgJpZBgBIAEoCRISCgpw",
            "bGF5ZXJOYW1lGAIgASgJEhAKCGF2YXRhcklkGAMgASgFEhUKDWF2YXRhckZy",
            "YW1lSWQYBCABKAUSFgoOdG90YWxUcm9waG9pZXMYBSABKAUiUgoQR2V0U3Vn",
            "Z2VzdGlvblJlcRISCgpjdXJUcm9waGllGAEgASgFEhEKCW1heFBsYXllchgC",
            "IAEoBRIXCg9saXN0RnJpZW5kRmJJRHMYAyADKAkibwoQR2V0U3VnZ2VzdGlv",
            "blJlcxI6ChVsaXN0Q291bnRyeVN1Z2dlc3Rpb24YASADKAsyGy5jb3JlLnBy",
            "b3RvLlBsYXllckluZm9Qcm90bxIfChdsaXN0RnJpZW5kSURzU3VnZ2VzdGlv",
            "bhgCIAMoCSIwChpTdGFydEZpbmRNYXRjaFBsYXlBZ2FpblJlcRISCgpwbGF5",
            "ZXJzSWRzGAEgAygJIkAKCkJFUmVzUHJvdG8SMgoNcGxheWVyc1N0YXR1cxgB",
            "IAMoCzIbLmNvcmUucHJvdG8uUGxheWVyU3RhdHVzUmVzIh8KDkNoYW5nZURO",
            "RFByb3RvEg0KBWlzRE5EGAEgASgIIjwKE09uTXNnQ2hhbmdlRE5EUHJvdG8S",
            "DQoFaXNETkQYASABKAgSFgoOcmVsYXRlZFBsYXllcnMYAiADKAkiOAoVT25P",
            "dGhlckNoYW5nZURORFByb3RvEhAKCHBsYXllcklEGAEgASgJEg0KBWlzRE5E",
            "GAIgASgIIjIKDVRlc3RTdWJNb2R1bGUSDwoHanVzVGVzdBgBIAEoCRIQCghq",
            "dXNUZXN0MhgCIAEoCSqJAQoMUGxheWVyU3RhdHVzEggKBE5PTkUQABILCgdP",
            "RkZMSU5FEAESCgoGT05MSU5FEAISDAoISU5fUEFSVFkQAxISCg5JTl9QQVJU",
            "WV9SRUFEWRAEEhIKDkZJTkRJTkdfQkFUVExFEAUSDQoJSU5fQkFUVExFEAYS",
            "EQoNRElTX0lOX0JBVFRMRRAHKmoKDkNoYXRBY3Rpb25UeXBlEg8KC05PTkVf",
            "QUNUSU9OEAASCgoGSU5WSVRFEAESFAoQU0VUX1BBUlRZX1NUQVRVUxACEg8K",
            "C1NIQVJFX0dVSUxEEAMSFAoQU0VUX0dVSUxEX1NUQVRVUxAEKjAKC0NoYW5u",
            "ZWxDaGF0EgsKB0NPVU5UUlkQABIJCgVHVUlMRBABEgkKBVBhcnR5EAIqOgoI",
            "R2FtZU1vZGUSCgoGUkFOS0VEEAASEQoNU1BFQ0lBTF9FVkVOVBABEg8KC0NV",
            "U1RPTV9NT0RFEAIqtQIKCkluR2FtZU1vZGUSFQoRVEVBTV9DT0xMRUNUX1NU",
            "QVIQABIRCg1TT0xPX1NVUlZJVkFMEAESEQoNRFVBTF9TVVJWSVZBTBACEhwK",
            "GFRFQU1fQ09MTEVDVF9TVEFSXzRfVlNfNBADEggKBEtJTkcQBRIPCgtERUFU",
            "SF9NQVRDSBAGEhYKEkRFQVRIX01BVENIXzNfVlNfMxAHEggKBEZMQUcQCBIJ",
            "CgVUT1dFUhAJEhEKDUJBVFRMRV9ST1lBTEUQDBIXChNTUVVBRF9CQVRUTEVf",
            "Uk9ZQUxFEA0SFQoRRFVPX0JBVFRMRV9ST1lBTEUQDhIWChJUUklPX0JBVFRM",
            "RV9ST0FZTEUQDxIRCg1USEVUQU5fUklWQUxTEBQSFgoJTk9ORV9NT0RFEP//",
            "/////////wEqHQoIQ3VycmVuY3kSCAoEQ09JThAAEgcKA0dFTRABKlUKD0Nv",
            "bW1vbkVycm9yQ29kZRILCgdTVUNDRVNTEAASCQoFRVJST1IQYxIqCiZESVND",
            "T05ORUNUX0JFQ0FVU0VfT1RIRVJfVVNJTkdfQUNDT1VOVBBdQicKCmNvcmUu",
            "cHJvdG9CC0NvbW1vblByb3RvSAFaCi9jb3JlcHJvdG9iBnByb3RvMw=="));
      // Builds the FileDescriptor from the decoded bytes and passes an empty dependency array, so
      // no other descriptor files take part. The type table first lists the seven top-level enum
      // types, then null for extensions, then one entry per message giving its CLR type, static
      // Parser and C# property names. The runtime pairs these by position: enums and messages in
      // declaration order, and each name array with that message's fields in order. For example,
      // PlayerRegionInfoProto's { "Region", "Ping" } binds its first declared field to Region and
      // its second to Ping, so reordering entries or names misbinds them. Only ProtoPackage
      // declares a oneof, named Res; every other entry passes null for oneofs, nested enums,
      // extensions and nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Core.Proto.PlayerStatus), typeof(global::Core.Proto.ChatActionType), typeof(global::Core.Proto.ChannelChat), typeof(global::Core.Proto.GameMode), typeof(global::Core.Proto.InGameMode), typeof(global::Core.Proto.Currency), typeof(global::Core.Proto.CommonErrorCode), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerInfoProto), global::Core.Proto.PlayerInfoProto.Parser, new[]{ "Status", "PlayerId", "PlayerName", "AvatarId", "AvatarFrameId", "GuildName", "GuildBadgeId", "GuildRole", "Country", "TotalTrophies", "LastOnline", "IsDND", "BattleWeeklyChampion", "HistoryBattleWeeklyChampion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerRegionInfoProto), global::Core.Proto.PlayerRegionInfoProto.Parser, new[]{ "Region", "Ping" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerGameInfoProto), global::Core.Proto.PlayerGameInfoProto.Parser, new[]{ "Hero", "Skill1", "Skill2", "Skin", "HeroLevel", "Skill1Level", "Skill2Level" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.GuildInfoProto), global::Core.Proto.GuildInfoProto.Parser, new[]{ "GuildId", "ListPlayers", "TrophieRequired", "Type", "CountMember", "MaxMember", "Level", "SubContinent", "BadgeId", "GuildName", "Country", "TotalTrophie" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerStatusRes), global::Core.Proto.PlayerStatusRes.Parser, new[]{ "PlayerId", "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ChatInfoProto), global::Core.Proto.ChatInfoProto.Parser, new[]{ "PlayerId", "Content", "TimeSpan", "PlayerName", "AvatarID", "AvatarFrame" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ResponseProto), global::Core.Proto.ResponseProto.Parser, new[]{ "ErrorCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PrepareReqProto), global::Core.Proto.PrepareReqProto.Parser, new[]{ "PlayerId", "ListFriend", "PlayerName", "GuildID", "TotalTrophie", "Statistic", "Avatar", "AvatarFrame", "Season", "GuildName", "Country", "IsDND", "SeasonWeeklyChampion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerStatisticProto), global::Core.Proto.PlayerStatisticProto.Parser, new[]{ "Victory", "Streak", "Mvp", "TripleKill", "MegaKill", "SkinCount", "HeroCount", "SkillCount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PrepareResProto), global::Core.Proto.PrepareResProto.Parser, new[]{ "ErrorCode", "ListPlayers", "BattleFrequency", "CurSeasonWeeklyChampion", "DailyBattleWeeklyChampion", "TimeStampWeeklyChampion", "ServerTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.LoadDataSocialReqProto), global::Core.Proto.LoadDataSocialReqProto.Parser, new[]{ "ChannelChat" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.LoadDataSocialResProto), global::Core.Proto.LoadDataSocialResProto.Parser, new[]{ "ListChannelChat" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ChatReqProto), global::Core.Proto.ChatReqProto.Parser, new[]{ "Content", "Channel", "TimeSpan" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnChatResProto), global::Core.Proto.OnChatResProto.Parser, new[]{ "ChatInfo", "Channel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ListChatRes), global::Core.Proto.ListChatRes.Parser, new[]{ "ListChats", "Channel" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.LoginReqProto), global::Core.Proto.LoginReqProto.Parser, new[]{ "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ProtoPackage), global::Core.Proto.ProtoPackage.Parser, new[]{ "Action", "Data", "ErrorCode" }, new[]{ "Res" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.UpdateGuildInfoProto), global::Core.Proto.UpdateGuildInfoProto.Parser, new[]{ "NewGuildName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.FriendRequestProto), global::Core.Proto.FriendRequestProto.Parser, new[]{ "ReceiverId", "RequesterName", "RequesterAvatarUrl", "PlayerRequestInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnFriendRequestedProto), global::Core.Proto.OnFriendRequestedProto.Parser, new[]{ "Profile" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.AcceptFriendRequestProto), global::Core.Proto.AcceptFriendRequestProto.Parser, new[]{ "RequesterId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.AcceptFriendRespondProto), global::Core.Proto.AcceptFriendRespondProto.Parser, new[]{ "PlayerStatus", "FriendID", "LastTimeOnline" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnFriendRequestAcceptedProto), global::Core.Proto.OnFriendRequestAcceptedProto.Parser, new[]{ "AccepterId", "PlayerStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.DeclineFriendRequestProto), global::Core.Proto.DeclineFriendRequestProto.Parser, new[]{ "RequesterId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnFriendRequestDeclinedProto), global::Core.Proto.OnFriendRequestDeclinedProto.Parser, new[]{ "DeclinerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.UnfriendProto), global::Core.Proto.UnfriendProto.Parser, new[]{ "FriendId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.InitFriendsListProto), global::Core.Proto.InitFriendsListProto.Parser, new[]{ "FriendIds", "OtherIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.SearchPlayersByNameReqProto), global::Core.Proto.SearchPlayersByNameReqProto.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.SearchPlayersByNameResProto), global::Core.Proto.SearchPlayersByNameResProto.Parser, new[]{ "PlayersList" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.InitFriendsListRes), global::Core.Proto.InitFriendsListRes.Parser, new[]{ "PlayersInfo", "OthersStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ChannelPackage), global::Core.Proto.ChannelPackage.Parser, new[]{ "PlayerID", "Package" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.GetOtherPlayerInfo), global::Core.Proto.GetOtherPlayerInfo.Parser, new[]{ "PlayerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.GetOtherPlayerInfoRes), global::Core.Proto.GetOtherPlayerInfoRes.Parser, new[]{ "AvatarID", "AvatarFrame" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.PlayerSuggestion), global::Core.Proto.PlayerSuggestion.Parser, new[]{ "Id", "PlayerName", "AvatarId", "AvatarFrameId", "TotalTrophoies" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.GetSuggestionReq), global::Core.Proto.GetSuggestionReq.Parser, new[]{ "CurTrophie", "MaxPlayer", "ListFriendFbIDs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.GetSuggestionRes), global::Core.Proto.GetSuggestionRes.Parser, new[]{ "ListCountrySuggestion", "ListFriendIDsSuggestion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.StartFindMatchPlayAgainReq), global::Core.Proto.StartFindMatchPlayAgainReq.Parser, new[]{ "PlayersIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.BEResProto), global::Core.Proto.BEResProto.Parser, new[]{ "PlayersStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.ChangeDNDProto), global::Core.Proto.ChangeDNDProto.Parser, new[]{ "IsDND" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnMsgChangeDNDProto), global::Core.Proto.OnMsgChangeDNDProto.Parser, new[]{ "IsDND", "RelatedPlayers" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.OnOtherChangeDNDProto), global::Core.Proto.OnOtherChangeDNDProto.Parser, new[]{ "PlayerID", "IsDND" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Core.Proto.TestSubModule), global::Core.Proto.TestSubModule.Parser, new[]{ "JusTest", "JusTest2" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
