/*
 * Holds one player's game setup as a protobuf message of seven int32 fields (hero, two skills,
 * skin and three levels) and converts it to and from the protobuf binary wire format. Parsing runs
 * through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, writing runs through
 * WriteTo into InternalWriteTo, and CalculateSize must predict exactly the bytes the writer emits.
 * A zero in any field counts as unset and is skipped by writing, sizing, hashing and merging, so
 * on the wire zero cannot be told apart from absent. Unrecognised tags are kept in _unknownFields
 * and written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Core.Proto {

  /// <summary>
  /// Protobuf payload for per-user game info: hero, skills, skins and their levels
  /// </summary>
  public sealed class PlayerGameInfoProto : pb::IMessage<PlayerGameInfoProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty message for every parse.
    /// </summary>
    private static readonly pb::MessageParser<PlayerGameInfoProto> _parser = new pb::MessageParser<PlayerGameInfoProto>(() => new PlayerGameInfoProto());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in; a message without unknown fields adds
    /// nothing to its size, hash or output.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PlayerGameInfoProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 is this message's position among the top-level messages of the CommonReflection
      // descriptor, and it must follow their declaration order there.
      get { return global::Core.Proto.CommonReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerGameInfoProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerGameInfoProto(PlayerGameInfoProto other) : this() {
      hero_ = other.hero_;
      skill1_ = other.skill1_;
      skill2_ = other.skill2_;
      skin_ = other.skin_;
      heroLevel_ = other.heroLevel_;
      skill1Level_ = other.skill1Level_;
      skill2Level_ = other.skill2Level_;
      // All declared fields are value types, so once the unknown-field set is cloned as well, the
      // copy is fully independent of the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PlayerGameInfoProto Clone() {
      return new PlayerGameInfoProto(this);
    }

    /// <summary>Field number for the "hero" field.</summary>
    public const int HeroFieldNumber = 1;
    /// <summary>
    /// A plain int with no validation; any value, including a negative one, is accepted and
    /// encoded.
    /// </summary>
    private int hero_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Hero {
      get { return hero_; }
      set {
        hero_ = value;
      }
    }

    /// <summary>Field number for the "skill1" field.</summary>
    public const int Skill1FieldNumber = 2;
    private int skill1_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill1 {
      get { return skill1_; }
      set {
        skill1_ = value;
      }
    }

    /// <summary>Field number for the "skill2" field.</summary>
    public const int Skill2FieldNumber = 3;
    private int skill2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill2 {
      get { return skill2_; }
      set {
        skill2_ = value;
      }
    }

    /// <summary>Field number for the "skin" field.</summary>
    public const int SkinFieldNumber = 4;
    private int skin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skin {
      get { return skin_; }
      set {
        skin_ = value;
      }
    }

    /// <summary>Field number for the "hero_level" field.</summary>
    public const int HeroLevelFieldNumber = 5;
    private int heroLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int HeroLevel {
      get { return heroLevel_; }
      set {
        heroLevel_ = value;
      }
    }

    /// <summary>Field number for the "skill1_level" field.</summary>
    public const int Skill1LevelFieldNumber = 6;
    private int skill1Level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill1Level {
      get { return skill1Level_; }
      set {
        skill1Level_ = value;
      }
    }

    /// <summary>Field number for the "skill2_level" field.</summary>
    public const int Skill2LevelFieldNumber = 7;
    private int skill2Level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Skill2Level {
      get { return skill2Level_; }
      set {
        skill2Level_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PlayerGameInfoProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PlayerGameInfoProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields compare in declaration order and the first difference returns false. Unknown fields
      // also count, so an unrecognised tag on only one side makes the messages unequal.
      if (Hero != other.Hero) return false;
      if (Skill1 != other.Skill1) return false;
      if (Skill2 != other.Skill2) return false;
      if (Skin != other.Skin) return false;
      if (HeroLevel != other.HeroLevel) return false;
      if (Skill1Level != other.Skill1Level) return false;
      if (Skill2Level != other.Skill2Level) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Zero fields are skipped so the hash agrees with Equals for messages that differ only in
      // explicitly set zeros. Because XOR ignores order, Skill1 = 3 with Skill2 = 5 hashes the
      // same as Skill1 = 5 with Skill2 = 3, and only Equals tells the two apart.
      int hash = 1;
      if (Hero != 0) hash ^= Hero.GetHashCode();
      if (Skill1 != 0) hash ^= Skill1.GetHashCode();
      if (Skill2 != 0) hash ^= Skill2.GetHashCode();
      if (Skin != 0) hash ^= Skin.GetHashCode();
      if (HeroLevel != 0) hash ^= HeroLevel.GetHashCode();
      if (Skill1Level != 0) hash ^= Skill1Level.GetHashCode();
      if (Skill2Level != 0) hash ^= Skill2Level.GetHashCode();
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
      // Each field is written as a one-byte varint tag, (field number << 3) | 0, followed by its
      // value; Hero is (1 << 3) = 8 and Skill2Level is (7 << 3) = 56.
      if (Hero != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Hero);
      }
      if (Skill1 != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Skill1);
      }
      if (Skill2 != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Skill2);
      }
      if (Skin != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Skin);
      }
      if (HeroLevel != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(HeroLevel);
      }
      if (Skill1Level != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Skill1Level);
      }
      if (Skill2Level != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Skill2Level);
      }
      // Unknown fields go last, after all the declared ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Hero != 0) {
        // Counts one tag byte plus the varint length of the value: Hero = 12 adds 2 bytes,
        // HeroLevel = 200 adds 3, and a negative value adds 11 because it is encoded in 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hero);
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
      if (HeroLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroLevel);
      }
      if (Skill1Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill1Level);
      }
      if (Skill2Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Skill2Level);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // A message with every field zero and no unknown fields has size 0 and writes no bytes.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PlayerGameInfoProto other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values copy across, so merging can change a value but never clear one; for
      // example, Skin 4 merged with Skin 0 stays 4.
      if (other.Hero != 0) {
        Hero = other.Hero;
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
      if (other.HeroLevel != 0) {
        HeroLevel = other.HeroLevel;
      }
      if (other.Skill1Level != 0) {
        Skill1Level = other.Skill1Level;
      }
      if (other.Skill2Level != 0) {
        Skill2Level = other.Skill2Level;
      }
      // Combines the unknown fields from both messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 marks the end of the input or of the enclosing message limit and stops the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A tag with no case, such as a field number this class lacks or a known number with a
            // different wire type, is preserved in _unknownFields rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If a field appears more than once in the stream, the last value read wins.
            Hero = input.ReadInt32();
            break;
          }
          case 16: {
            Skill1 = input.ReadInt32();
            break;
          }
          case 24: {
            Skill2 = input.ReadInt32();
            break;
          }
          case 32: {
            Skin = input.ReadInt32();
            break;
          }
          case 40: {
            HeroLevel = input.ReadInt32();
            break;
          }
          case 48: {
            Skill1Level = input.ReadInt32();
            break;
          }
          case 56: {
            Skill2Level = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
#endregion
