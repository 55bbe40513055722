/*
 * Holds one player's record as a protocol buffer message: string ids and name, hero, skill, skin
 * and level numbers, trophy and behaviour counters, a flag, a list of region numbers and an
 * optional nested cosmetics message. Each value sits in a private field behind a property, and
 * every path over the data (InternalWriteTo, CalculateSize, the two MergeFrom overloads, Equals
 * and GetHashCode) walks the same fields in ascending field-number order, skipping any scalar left
 * at zero, false or the empty string. Reading goes through the static Parser, which builds an
 * empty instance and fills it through InternalMergeFrom, and writing goes through WriteTo into
 * InternalWriteTo. Tags not recognized on reading are kept in _unknownFields and written back out,
 * so they survive a read and write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Core.Proto {

  #region Messages
  /// <summary>
  /// Implements IBufferMessage as well as IMessage, so the Protobuf runtime can read and write this
  /// type through the ref ParseContext and WriteContext methods below instead of the stream-based
  /// MergeFrom and WriteTo.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class PlayerInfoMatchProto : pb::IMessage<PlayerInfoMatchProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The parser's factory creates a fresh, all-default instance for each parse, and the parsed
    /// bytes are then merged into it, so a parsed message never shares state with another.
    /// </summary>
    private static readonly pb::MessageParser<PlayerInfoMatchProto> _parser = new pb::MessageParser<PlayerInfoMatchProto>(() => new PlayerInfoMatchProto());
    /// <summary>
    /// Stays null until an unknown tag is read or merged in; GetHashCode, InternalWriteTo and
    /// CalculateSize therefore check it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PlayerInfoMatchProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Selects this message's descriptor by position 12 in the message list of the reflection
      // class, so that index has to match where this message sits in that descriptor; reflection
      // and the JSON formatter depend on it.
      get { return global::Core.Proto.MatchReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerInfoMatchProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerInfoMatchProto(PlayerInfoMatchProto other) : this() {
      // Copy constructor used by Clone: scalars and strings are copied by assignment, which is
      // enough since strings are immutable, while the regions list and the nested cosmetics
      // message get their own copies so later edits to the copy do not reach the source.
      playerId_ = other.playerId_;
      partyId_ = other.partyId_;
      heroTypeId_ = other.heroTypeId_;
      skill1_ = other.skill1_;
      skill2_ = other.skill2_;
      skin_ = other.skin_;
      trophies_ = other.trophies_;
      heroLevel_ = other.heroLevel_;
      skill1Level_ = other.skill1Level_;
      skill2Level_ = other.skill2Level_;
      regions_ = other.regions_.Clone();
      playerName_ = other.playerName_;
      avatarId_ = other.avatarId_;
      frameId_ = other.frameId_;
      guildId_ = other.guildId_;
      heroId_ = other.heroId_;
      isSpecialEvent_ = other.isSpecialEvent_;
      behaviorPoint_ = other.behaviorPoint_;
      trophyMatching_ = other.trophyMatching_;
      brainType_ = other.brainType_;
      teamID_ = other.teamID_;
      battleCount_ = other.battleCount_;
      // A null nested message stays null in the copy, keeping "field not set" distinct from "set
      // to an empty message".
      cosmeticUsing_ = other.cosmeticUsing_ != null ? other.cosmeticUsing_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerInfoMatchProto Clone() {
      // Returns a deep copy by way of the copy constructor above.
      return new PlayerInfoMatchProto(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 1;
    /// <summary>
    /// String fields start as the empty string, not null, and the setter rejects null through
    /// CheckNotNull, which throws ArgumentNullException; this is why Length can be read without a
    /// null check everywhere below.
    /// </summary>
    private string playerId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PlayerId {
      get { return playerId_; }
      set {
        playerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "party_id" field.</summary>
    public const int PartyIdFieldNumber = 2;
    private string partyId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PartyId {
      get { return partyId_; }
      set {
        partyId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "hero_type_id" field.</summary>
    public const int HeroTypeIdFieldNumber = 3;
    /// <summary>
    /// Integer fields start at zero, and zero is treated as "not set": it is neither written,
    /// counted in the size nor copied by MergeFrom.
    /// </summary>
    private int heroTypeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HeroTypeId {
      get { return heroTypeId_; }
      set {
        heroTypeId_ = value;
      }
    }

    /// <summary>Field number for the "skill1" field.</summary>
    public const int Skill1FieldNumber = 4;
    private int skill1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill1 {
      get { return skill1_; }
      set {
        skill1_ = value;
      }
    }

    /// <summary>Field number for the "skill2" field.</summary>
    public const int Skill2FieldNumber = 5;
    private int skill2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill2 {
      get { return skill2_; }
      set {
        skill2_ = value;
      }
    }

    /// <summary>Field number for the "skin" field.</summary>
    public const int SkinFieldNumber = 6;
    private int skin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skin {
      get { return skin_; }
      set {
        skin_ = value;
      }
    }

    /// <summary>Field number for the "trophies" field.</summary>
    public const int TrophiesFieldNumber = 7;
    private int trophies_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Trophies {
      get { return trophies_; }
      set {
        trophies_ = value;
      }
    }

    /// <summary>Field number for the "hero_level" field.</summary>
    public const int HeroLevelFieldNumber = 8;
    private int heroLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HeroLevel {
      get { return heroLevel_; }
      set {
        heroLevel_ = value;
      }
    }

    /// <summary>Field number for the "skill1level" field.</summary>
    public const int Skill1LevelFieldNumber = 9;
    private int skill1Level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill1Level {
      get { return skill1Level_; }
      set {
        skill1Level_ = value;
      }
    }

    /// <summary>Field number for the "skill2level" field.</summary>
    public const int Skill2LevelFieldNumber = 10;
    private int skill2Level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill2Level {
      get { return skill2Level_; }
      set {
        skill2Level_ = value;
      }
    }

    /// <summary>Field number for the "regions" field.</summary>
    public const int RegionsFieldNumber = 11;
    /// <summary>
    /// The codec carries tag 90, which is field 11 shifted left three bits plus wire type 2
    /// (length-delimited), so the regions are written as one packed block of varints rather than
    /// one tag per value.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_regions_codec
        = pb::FieldCodec.ForInt32(90);
    /// <summary>
    /// Read-only with no setter: callers change the list in place through the Regions property, and
    /// the copy constructor and MergeFrom work on the same instance rather than swapping it.
    /// </summary>
    private readonly pbc::RepeatedField<int> regions_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<int> Regions {
      get { return regions_; }
    }

    /// <summary>Field number for the "player_name" field.</summary>
    public const int PlayerNameFieldNumber = 12;
    private string playerName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PlayerName {
      get { return playerName_; }
      set {
        playerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "avatar_id" field.</summary>
    public const int AvatarIdFieldNumber = 13;
    private int avatarId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int AvatarId {
      get { return avatarId_; }
      set {
        avatarId_ = value;
      }
    }

    /// <summary>Field number for the "frame_id" field.</summary>
    public const int FrameIdFieldNumber = 14;
    private int frameId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FrameId {
      get { return frameId_; }
      set {
        frameId_ = value;
      }
    }

    /// <summary>Field number for the "guild_id" field.</summary>
    public const int GuildIdFieldNumber = 15;
    private string guildId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string GuildId {
      get { return guildId_; }
      set {
        guildId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "hero_id" field.</summary>
    public const int HeroIdFieldNumber = 16;
    private string heroId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HeroId {
      get { return heroId_; }
      set {
        heroId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_special_event" field.</summary>
    public const int IsSpecialEventFieldNumber = 17;
    private bool isSpecialEvent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsSpecialEvent {
      get { return isSpecialEvent_; }
      set {
        isSpecialEvent_ = value;
      }
    }

    /// <summary>Field number for the "behavior_point" field.</summary>
    public const int BehaviorPointFieldNumber = 18;
    private int behaviorPoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BehaviorPoint {
      get { return behaviorPoint_; }
      set {
        behaviorPoint_ = value;
      }
    }

    /// <summary>Field number for the "trophy_matching" field.</summary>
    public const int TrophyMatchingFieldNumber = 19;
    private int trophyMatching_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TrophyMatching {
      get { return trophyMatching_; }
      set {
        trophyMatching_ = value;
      }
    }

    /// <summary>Field number for the "brainType" field.</summary>
    public const int BrainTypeFieldNumber = 20;
    private int brainType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BrainType {
      get { return brainType_; }
      set {
        brainType_ = value;
      }
    }

    /// <summary>Field number for the "TeamID" field.</summary>
    public const int TeamIDFieldNumber = 21;
    private int teamID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TeamID {
      get { return teamID_; }
      set {
        teamID_ = value;
      }
    }

    /// <summary>Field number for the "BattleCount" field.</summary>
    public const int BattleCountFieldNumber = 22;
    private int battleCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BattleCount {
      get { return battleCount_; }
      set {
        battleCount_ = value;
      }
    }

    /// <summary>Field number for the "cosmeticUsing" field.</summary>
    public const int CosmeticUsingFieldNumber = 23;
    /// <summary>
    /// Null means the nested message is absent; unlike the string setters, the setter accepts null,
    /// which clears the field.
    /// </summary>
    private global::Core.Proto.CosmeticUsingProto cosmeticUsing_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Core.Proto.CosmeticUsingProto CosmeticUsing {
      get { return cosmeticUsing_; }
      set {
        cosmeticUsing_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null after the cast, so the typed
      // overload returns false for it.
      return Equals(other as PlayerInfoMatchProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PlayerInfoMatchProto other) {
      // Null check first so the field comparisons below never dereference null; the reference
      // check then short-circuits comparing an object with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String comparisons use C# string equality, which compares contents ordinally, not
      // references.
      if (PlayerId != other.PlayerId) return false;
      if (PartyId != other.PartyId) return false;
      if (HeroTypeId != other.HeroTypeId) return false;
      if (Skill1 != other.Skill1) return false;
      if (Skill2 != other.Skill2) return false;
      if (Skin != other.Skin) return false;
      if (Trophies != other.Trophies) return false;
      if (HeroLevel != other.HeroLevel) return false;
      if (Skill1Level != other.Skill1Level) return false;
      if (Skill2Level != other.Skill2Level) return false;
      // RepeatedField equality compares count and each element in order, so the same region
      // numbers in another order make the messages unequal.
      if(!regions_.Equals(other.regions_)) return false;
      if (PlayerName != other.PlayerName) return false;
      if (AvatarId != other.AvatarId) return false;
      if (FrameId != other.FrameId) return false;
      if (GuildId != other.GuildId) return false;
      if (HeroId != other.HeroId) return false;
      if (IsSpecialEvent != other.IsSpecialEvent) return false;
      if (BehaviorPoint != other.BehaviorPoint) return false;
      if (TrophyMatching != other.TrophyMatching) return false;
      if (BrainType != other.BrainType) return false;
      if (TeamID != other.TeamID) return false;
      if (BattleCount != other.BattleCount) return false;
      // object.Equals handles null on either side: both absent counts as equal, one absent and one
      // present as unequal, otherwise the nested message's own Equals decides.
      if (!object.Equals(CosmeticUsing, other.CosmeticUsing)) return false;
      // Unknown fields take part in equality too, so two messages that differ only in fields this
      // type does not know are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, mirroring
      // the field set Equals checks; default fields add nothing, so equal messages always produce
      // the same hash.
      int hash = 1;
      if (PlayerId.Length != 0) hash ^= PlayerId.GetHashCode();
      if (PartyId.Length != 0) hash ^= PartyId.GetHashCode();
      if (HeroTypeId != 0) hash ^= HeroTypeId.GetHashCode();
      if (Skill1 != 0) hash ^= Skill1.GetHashCode();
      if (Skill2 != 0) hash ^= Skill2.GetHashCode();
      if (Skin != 0) hash ^= Skin.GetHashCode();
      if (Trophies != 0) hash ^= Trophies.GetHashCode();
      if (HeroLevel != 0) hash ^= HeroLevel.GetHashCode();
      if (Skill1Level != 0) hash ^= Skill1Level.GetHashCode();
      if (Skill2Level != 0) hash ^= Skill2Level.GetHashCode();
      hash ^= regions_.GetHashCode();
      if (PlayerName.Length != 0) hash ^= PlayerName.GetHashCode();
      if (AvatarId != 0) hash ^= AvatarId.GetHashCode();
      if (FrameId != 0) hash ^= FrameId.GetHashCode();
      if (GuildId.Length != 0) hash ^= GuildId.GetHashCode();
      if (HeroId.Length != 0) hash ^= HeroId.GetHashCode();
      if (IsSpecialEvent != false) hash ^= IsSpecialEvent.GetHashCode();
      if (BehaviorPoint != 0) hash ^= BehaviorPoint.GetHashCode();
      if (TrophyMatching != 0) hash ^= TrophyMatching.GetHashCode();
      if (BrainType != 0) hash ^= BrainType.GetHashCode();
      if (TeamID != 0) hash ^= TeamID.GetHashCode();
      if (BattleCount != 0) hash ^= BattleCount.GetHashCode();
      if (cosmeticUsing_ != null) hash ^= CosmeticUsing.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON form of the message for logs and debugging through the library's
      // diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the runtime, which calls InternalWriteTo below with a WriteContext over the
      // stream.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left three bits plus the wire type; here 10 = (1
      // << 3) | 2, field 1 as a length-delimited string.
      if (PlayerId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PlayerId);
      }
      if (PartyId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PartyId);
      }
      // Integer fields use wire type 0 (varint), so 24 = (3 << 3) | 0 for field 3, and each later
      // integer field adds 8.
      if (HeroTypeId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(HeroTypeId);
      }
      if (Skill1 != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Skill1);
      }
      if (Skill2 != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Skill2);
      }
      if (Skin != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Skin);
      }
      if (Trophies != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Trophies);
      }
      if (HeroLevel != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(HeroLevel);
      }
      if (Skill1Level != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Skill1Level);
      }
      if (Skill2Level != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Skill2Level);
      }
      // The codec writes the packed block with its own tag and length, and writes nothing for an
      // empty list.
      regions_.WriteTo(ref output, _repeated_regions_codec);
      if (PlayerName.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(PlayerName);
      }
      if (AvatarId != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(AvatarId);
      }
      if (FrameId != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(FrameId);
      }
      if (GuildId.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(GuildId);
      }
      if (HeroId.Length != 0) {
        // Field numbers from 16 up no longer fit a one-byte tag: tag 130 = (16 << 3) | 2 is
        // written as the varint bytes 130, 1, since 130 takes seven low bits plus a continuation
        // byte.
        output.WriteRawTag(130, 1);
        output.WriteString(HeroId);
      }
      // A bool is written as a single varint byte under tag 136 = (17 << 3) | 0, again as two tag
      // bytes.
      if (IsSpecialEvent != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsSpecialEvent);
      }
      if (BehaviorPoint != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(BehaviorPoint);
      }
      if (TrophyMatching != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(TrophyMatching);
      }
      if (BrainType != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(BrainType);
      }
      if (TeamID != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(TeamID);
      }
      if (BattleCount != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(BattleCount);
      }
      // The nested message is written length-prefixed under tag 186 = (23 << 3) | 2; the library
      // calls CalculateSize on it to produce that length.
      if (cosmeticUsing_ != null) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(CosmeticUsing);
      }
      // Unknown fields are written last, after all known fields, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo emits, since the runtime uses it for length
      // prefixes and buffer sizing; fields 1 to 15 cost one tag byte and fields 16 to 23 cost two.
      // For example, PlayerId "abc" adds 1 tag byte plus 1 length byte plus 3 content bytes, 5 in
      // all.
      int size = 0;
      if (PlayerId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlayerId);
      }
      if (PartyId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartyId);
      }
      if (HeroTypeId != 0) {
        // ComputeInt32Size is the varint length: HeroTypeId 300 needs 2 bytes, so the field costs
        // 3, while any negative value is sign-extended and takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroTypeId);
      }
      if (Skill1 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill1);
      }
      if (Skill2 != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill2);
      }
      if (Skin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skin);
      }
      if (Trophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Trophies);
      }
      if (HeroLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroLevel);
      }
      if (Skill1Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill1Level);
      }
      if (Skill2Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill2Level);
      }
      // The regions codec returns the whole packed block, tag and length prefix included, or zero
      // for an empty list.
      size += regions_.CalculateSize(_repeated_regions_codec);
      if (PlayerName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlayerName);
      }
      if (AvatarId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AvatarId);
      }
      if (FrameId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FrameId);
      }
      if (GuildId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GuildId);
      }
      if (HeroId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(HeroId);
      }
      if (IsSpecialEvent != false) {
        // Two tag bytes plus one byte for the bool value, which is always one byte.
        size += 2 + 1;
      }
      if (BehaviorPoint != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BehaviorPoint);
      }
      if (TrophyMatching != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TrophyMatching);
      }
      if (BrainType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BrainType);
      }
      if (TeamID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TeamID);
      }
      if (BattleCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BattleCount);
      }
      if (cosmeticUsing_ != null) {
        // ComputeMessageSize covers the nested message's length prefix as well as its body.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CosmeticUsing);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PlayerInfoMatchProto other) {
      // Merging null is a no-op.
      if (other == null) {
        return;
      }
      // Each scalar is copied only when the source holds a non-default value, so defaults in the
      // source never erase data here. For example, with Trophies 5 here and 0 in other, Trophies
      // stays 5; with 7 in other it becomes 7.
      if (other.PlayerId.Length != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.PartyId.Length != 0) {
        PartyId = other.PartyId;
      }
      if (other.HeroTypeId != 0) {
        HeroTypeId = other.HeroTypeId;
      }
      if (other.Skill1 != 0) {
        Skill1 = other.Skill1;
      }
      if (other.Skill2 != 0) {
        Skill2 = other.Skill2;
      }
      if (other.Skin != 0) {
        Skin = other.Skin;
      }
      if (other.Trophies != 0) {
        Trophies = other.Trophies;
      }
      if (other.HeroLevel != 0) {
        HeroLevel = other.HeroLevel;
      }
      if (other.Skill1Level != 0) {
        Skill1Level = other.Skill1Level;
      }
      if (other.Skill2Level != 0) {
        Skill2Level = other.Skill2Level;
      }
      // Regions are appended rather than replaced: [1, 2] merged with [3] gives [1, 2, 3], and
      // duplicates are kept.
      regions_.Add(other.regions_);
      if (other.PlayerName.Length != 0) {
        PlayerName = other.PlayerName;
      }
      if (other.AvatarId != 0) {
        AvatarId = other.AvatarId;
      }
      if (other.FrameId != 0) {
        FrameId = other.FrameId;
      }
      if (other.GuildId.Length != 0) {
        GuildId = other.GuildId;
      }
      if (other.HeroId.Length != 0) {
        HeroId = other.HeroId;
      }
      if (other.IsSpecialEvent != false) {
        IsSpecialEvent = other.IsSpecialEvent;
      }
      if (other.BehaviorPoint != 0) {
        BehaviorPoint = other.BehaviorPoint;
      }
      if (other.TrophyMatching != 0) {
        TrophyMatching = other.TrophyMatching;
      }
      if (other.BrainType != 0) {
        BrainType = other.BrainType;
      }
      if (other.TeamID != 0) {
        TeamID = other.TeamID;
      }
      if (other.BattleCount != 0) {
        BattleCount = other.BattleCount;
      }
      // The nested message is merged field by field into the existing instance, or into a new one
      // if none exists, rather than taking other's instance by reference.
      if (other.cosmeticUsing_ != null) {
        if (cosmeticUsing_ == null) {
          CosmeticUsing = new global::Core.Proto.CosmeticUsingProto();
        }
        CosmeticUsing.MergeFrom(other.CosmeticUsing);
      }
      // Combines both unknown-field sets; the result stays null only when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges stream contents into the current values without clearing them first; the runtime
      // drives InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's input, which ends the loop; each other
      // value is the full decoded tag, field number and wire type together.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type, is
            // kept in _unknownFields rather than dropped, so it is written back out on the next
            // write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar tag appears more than once, each read overwrites the field, so the last
            // value in the input wins.
            PlayerId = input.ReadString();
            break;
          }
          case 18: {
            PartyId = input.ReadString();
            break;
          }
          case 24: {
            HeroTypeId = input.ReadInt32();
            break;
          }
          case 32: {
            Skill1 = input.ReadInt32();
            break;
          }
          case 40: {
            Skill2 = input.ReadInt32();
            break;
          }
          case 48: {
            Skin = input.ReadInt32();
            break;
          }
          case 56: {
            Trophies = input.ReadInt32();
            break;
          }
          case 64: {
            HeroLevel = input.ReadInt32();
            break;
          }
          case 72: {
            Skill1Level = input.ReadInt32();
            break;
          }
          case 80: {
            Skill2Level = input.ReadInt32();
            break;
          }
          // Both the packed form (90, wire type 2) and the unpacked form (88 = (11 << 3) | 0, one
          // varint per tag) are accepted, and each occurrence appends to the list.
          case 90:
          case 88: {
            regions_.AddEntriesFrom(ref input, _repeated_regions_codec);
            break;
          }
          case 98: {
            PlayerName = input.ReadString();
            break;
          }
          case 104: {
            AvatarId = input.ReadInt32();
            break;
          }
          case 112: {
            FrameId = input.ReadInt32();
            break;
          }
          case 122: {
            GuildId = input.ReadString();
            break;
          }
          // 130 is the decoded value of the two-byte tag written for field 16, so the switch
          // matches it as a single number even though it took two bytes on the wire.
          case 130: {
            HeroId = input.ReadString();
            break;
          }
          case 136: {
            // Any nonzero varint is read as true.
            IsSpecialEvent = input.ReadBool();
            break;
          }
          case 144: {
            BehaviorPoint = input.ReadInt32();
            break;
          }
          case 152: {
            TrophyMatching = input.ReadInt32();
            break;
          }
          case 160: {
            BrainType = input.ReadInt32();
            break;
          }
          case 168: {
            TeamID = input.ReadInt32();
            break;
          }
          case 176: {
            BattleCount = input.ReadInt32();
            break;
          }
          // A repeated occurrence of the nested field merges into the message already held instead
          // of replacing it, matching MergeFrom(PlayerInfoMatchProto).
          case 186: {
            if (cosmeticUsing_ == null) {
              CosmeticUsing = new global::Core.Proto.CosmeticUsingProto();
            }
            input.ReadMessage(CosmeticUsing);
            break;
          }
        }
      }
    }
  }
  #endregion
}
