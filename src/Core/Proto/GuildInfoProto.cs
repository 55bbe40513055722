/*
 * Holds one guild record as a protobuf message of eleven single values and one ordered list of
 * player strings, and converts it to and from the protobuf binary wire format. Input goes through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, and output goes through WriteTo
 * into InternalWriteTo; CalculateSize must match the bytes InternalWriteTo emits exactly. Zero
 * numbers and empty strings count as unset, so writing, sizing, hashing and merging all skip them.
 * Tags the parser does not recognise are kept in _unknownFields and written back out, so a round
 * trip preserves them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Core.Proto {

  /// <summary>
  /// Protobuf payload for information about a guild
  /// </summary>
  public sealed class GuildInfoProto : pb::IMessage<GuildInfoProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty message for each parse, so parsed results
    /// never share state.
    /// </summary>
    private static readonly pb::MessageParser<GuildInfoProto> _parser = new pb::MessageParser<GuildInfoProto>(() => new GuildInfoProto());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in; a message without unknown fields adds
    /// nothing to its size, hash or output.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GuildInfoProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 is this message's position among the top-level messages in the descriptor exposed
      // by CommonReflection. It must follow the declaration order there, or reflection and
      // diagnostic JSON would describe the wrong message.
      get { return global::Core.Proto.CommonReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GuildInfoProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GuildInfoProto(GuildInfoProto other) : this() {
      guildId_ = other.guildId_;
      // The list is cloned rather than shared, so adding players to the copy leaves the source
      // untouched. The strings themselves are immutable and can be shared.
      listPlayers_ = other.listPlayers_.Clone();
      trophieRequired_ = other.trophieRequired_;
      type_ = other.type_;
      countMember_ = other.countMember_;
      maxMember_ = other.maxMember_;
      level_ = other.level_;
      subContinent_ = other.subContinent_;
      badgeId_ = other.badgeId_;
      guildName_ = other.guildName_;
      country_ = other.country_;
      totalTrophie_ = other.totalTrophie_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GuildInfoProto Clone() {
      return new GuildInfoProto(this);
    }

    /// <summary>Field number for the "guild_id" field.</summary>
    public const int GuildIdFieldNumber = 1;
    /// <summary>
    /// Defaults to an empty string rather than null, so the Length checks in the writer, sizer and
    /// hasher never see null. The setter keeps that rule by rejecting null.
    /// </summary>
    private string guildId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string GuildId {
      get { return guildId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so clearing the id means assigning
        // an empty string, which then drops the field from the encoded output.
        guildId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "listPlayers" field.</summary>
    public const int ListPlayersFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited), computed as (2 &lt;&lt; 3) | 2 = 18.
    /// Each player string is written as its own tagged entry.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_listPlayers_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The field is read-only and exposed only through a getter, so callers change its contents
    /// with Add, Remove or Clear instead of replacing the list. This keeps the codec, Equals and
    /// MergeFrom all working on one instance.
    /// </summary>
    private readonly pbc::RepeatedField<string> listPlayers_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> ListPlayers {
      get { return listPlayers_; }
    }

    /// <summary>Field number for the "trophie_required" field.</summary>
    public const int TrophieRequiredFieldNumber = 3;
    private int trophieRequired_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TrophieRequired {
      get { return trophieRequired_; }
      set {
        trophieRequired_ = value;
      }
    }

    /// <summary>Field number for the "type" field.</summary>
    public const int TypeFieldNumber = 4;
    private int type_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "countMember" field.</summary>
    public const int CountMemberFieldNumber = 5;
    private int countMember_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CountMember {
      get { return countMember_; }
      set {
        countMember_ = value;
      }
    }

    /// <summary>Field number for the "maxMember" field.</summary>
    public const int MaxMemberFieldNumber = 6;
    private int maxMember_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxMember {
      get { return maxMember_; }
      set {
        maxMember_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 7;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "subContinent" field.</summary>
    public const int SubContinentFieldNumber = 8;
    private string subContinent_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SubContinent {
      get { return subContinent_; }
      set {
        subContinent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "badgeId" field.</summary>
    public const int BadgeIdFieldNumber = 9;
    private int badgeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BadgeId {
      get { return badgeId_; }
      set {
        badgeId_ = value;
      }
    }

    /// <summary>Field number for the "guildName" field.</summary>
    public const int GuildNameFieldNumber = 10;
    private string guildName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string GuildName {
      get { return guildName_; }
      set {
        guildName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "country" field.</summary>
    public const int CountryFieldNumber = 11;
    private string country_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Country {
      get { return country_; }
      set {
        country_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "total_trophie" field.</summary>
    public const int TotalTrophieFieldNumber = 12;
    private int totalTrophie_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TotalTrophie {
      get { return totalTrophie_; }
      set {
        totalTrophie_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GuildInfoProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GuildInfoProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GuildId != other.GuildId) return false;
      // Strings compare ordinally with != and the player list compares element by element in
      // order, so the same names in a different order make the messages unequal.
      if(!listPlayers_.Equals(other.listPlayers_)) return false;
      if (TrophieRequired != other.TrophieRequired) return false;
      if (Type != other.Type) return false;
      if (CountMember != other.CountMember) return false;
      if (MaxMember != other.MaxMember) return false;
      if (Level != other.Level) return false;
      if (SubContinent != other.SubContinent) return false;
      if (BadgeId != other.BadgeId) return false;
      if (GuildName != other.GuildName) return false;
      if (Country != other.Country) return false;
      if (TotalTrophie != other.TotalTrophie) return false;
      // Unknown fields take part in equality, so two messages with identical declared fields still
      // differ if only one carries an unrecognised tag.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields at their default value are left out of the XOR, so a message built with explicit
      // zeros hashes the same as an empty one, which matches Equals. The player list always
      // contributes, even when it is empty.
      int hash = 1;
      if (GuildId.Length != 0) hash ^= GuildId.GetHashCode();
      hash ^= listPlayers_.GetHashCode();
      if (TrophieRequired != 0) hash ^= TrophieRequired.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (CountMember != 0) hash ^= CountMember.GetHashCode();
      if (MaxMember != 0) hash ^= MaxMember.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (SubContinent.Length != 0) hash ^= SubContinent.GetHashCode();
      if (BadgeId != 0) hash ^= BadgeId.GetHashCode();
      if (GuildName.Length != 0) hash ^= GuildName.GetHashCode();
      if (Country.Length != 0) hash ^= Country.GetHashCode();
      if (TotalTrophie != 0) hash ^= TotalTrophie.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order, each as a one-byte tag followed by its
      // value. A tag is (field number << 3) | wire type: GuildId is (1 << 3) | 2 = 10, and
      // TrophieRequired is (3 << 3) | 0 = 24.
      if (GuildId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(GuildId);
      }
      // Writes nothing when the list is empty; otherwise it writes one tag-18 length-delimited
      // entry per string, in list order.
      listPlayers_.WriteTo(ref output, _repeated_listPlayers_codec);
      if (TrophieRequired != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TrophieRequired);
      }
      if (Type != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Type);
      }
      if (CountMember != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CountMember);
      }
      if (MaxMember != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxMember);
      }
      if (Level != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Level);
      }
      if (SubContinent.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(SubContinent);
      }
      if (BadgeId != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(BadgeId);
      }
      if (GuildName.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(GuildName);
      }
      if (Country.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Country);
      }
      if (TotalTrophie != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(TotalTrophie);
      }
      // Unrecognised fields read earlier are appended after all the declared ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (GuildId.Length != 0) {
        // Counts one byte for the tag plus the length prefix and the UTF-8 bytes; for example,
        // GuildId "abc" adds 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GuildId);
      }
      size += listPlayers_.CalculateSize(_repeated_listPlayers_codec);
      if (TrophieRequired != 0) {
        // Int32 values use varint encoding, where 1 to 127 take one byte. TrophieRequired = 300
        // therefore adds 1 + 2 = 3 bytes, and any negative value takes 10 bytes because it is
        // sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TrophieRequired);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (CountMember != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CountMember);
      }
      if (MaxMember != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxMember);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (SubContinent.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SubContinent);
      }
      if (BadgeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BadgeId);
      }
      if (GuildName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GuildName);
      }
      if (Country.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Country);
      }
      if (TotalTrophie != 0) {
        // Every tag here fits in one byte because field numbers up to 15 give tags below 128. The
        // highest, TotalTrophie, is (12 << 3) | 0 = 96.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalTrophie);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Must equal the number of bytes InternalWriteTo produces, because length prefixes for
      // delimited or nested messages are taken from this value.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GuildInfoProto other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging cannot reset a field. With Level 5 here and
      // Level 0 in other, Level stays 5, while other.Level 8 would replace it.
      if (other.GuildId.Length != 0) {
        GuildId = other.GuildId;
      }
      // The list is appended rather than replaced: merging ["a"] into ["b"] gives ["b", "a"], and
      // duplicates are kept.
      listPlayers_.Add(other.listPlayers_);
      if (other.TrophieRequired != 0) {
        TrophieRequired = other.TrophieRequired;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.CountMember != 0) {
        CountMember = other.CountMember;
      }
      if (other.MaxMember != 0) {
        MaxMember = other.MaxMember;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.SubContinent.Length != 0) {
        SubContinent = other.SubContinent;
      }
      if (other.BadgeId != 0) {
        BadgeId = other.BadgeId;
      }
      if (other.GuildName.Length != 0) {
        GuildName = other.GuildName;
      }
      if (other.Country.Length != 0) {
        Country = other.Country;
      }
      if (other.TotalTrophie != 0) {
        TotalTrophie = other.TotalTrophie;
      }
      // Combines the unknown-field sets of both messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the buffer-based path, which ends in InternalMergeFrom below. Existing field
      // values are kept unless the input supplies new ones.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current message limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including a known field number sent with an unexpected wire
            // type, is stored in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated scalar tag overwrites the earlier value, so the last occurrence in the
            // stream wins.
            GuildId = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry appends one string, so entries for this field spread across the
            // stream are collected in the order they arrive.
            listPlayers_.AddEntriesFrom(ref input, _repeated_listPlayers_codec);
            break;
          }
          case 24: {
            TrophieRequired = input.ReadInt32();
            break;
          }
          case 32: {
            Type = input.ReadInt32();
            break;
          }
          case 40: {
            CountMember = input.ReadInt32();
            break;
          }
          case 48: {
            MaxMember = input.ReadInt32();
            break;
          }
          case 56: {
            Level = input.ReadInt32();
            break;
          }
          case 66: {
            SubContinent = input.ReadString();
            break;
          }
          case 72: {
            BadgeId = input.ReadInt32();
            break;
          }
          case 82: {
            GuildName = input.ReadString();
            break;
          }
          case 90: {
            Country = input.ReadString();
            break;
          }
          case 96: {
            TotalTrophie = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
#endregion
