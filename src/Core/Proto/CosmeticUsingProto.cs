/*
 * Holds seven 32-bit integer slots (BackBling, Dance, FlyCraft, Footprint, Glow, Spray, Voice) as
 * a Protocol Buffers message and converts it to and from the wire format. WriteTo and
 * MergeFrom(CodedInputStream) hand off to the library, which calls back into InternalWriteTo and
 * InternalMergeFrom. CalculateSize must agree byte for byte with what InternalWriteTo emits. A
 * field left at 0 is never written and never copied by MergeFrom(other), so zero doubles as
 * "unset". Tags this type does not recognise are kept in _unknownFields and written back out, so a
 * read-then-write round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Core.Proto {
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "30.2")]
  public sealed class CosmeticUsingProto : pb::IMessage<CosmeticUsingProto>
      , pb::IMessage
      , global::System.IEquatable<CosmeticUsingProto>
      , pb::IDeepCloneable<CosmeticUsingProto>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers; its factory makes a fresh empty instance for each
    /// parse, which InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<CosmeticUsingProto> _parser = new pb::MessageParser<CosmeticUsingProto>(() => new CosmeticUsingProto());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CosmeticUsingProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by its position in MatchReflection's message list, so the
      // index must stay in step with that list's order.
      get { return global::Core.Proto.MatchReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CosmeticUsingProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CosmeticUsingProto(CosmeticUsingProto other) : this() {
      // The seven ints are plain value copies, while the unknown-field set goes through
      // UnknownFieldSet.Clone, so a later merge into the copy does not reach back into the source.
      backBling_ = other.backBling_;
      dance_ = other.dance_;
      flyCraft_ = other.flyCraft_;
      footprint_ = other.footprint_;
      glow_ = other.glow_;
      spray_ = other.spray_;
      voice_ = other.voice_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CosmeticUsingProto Clone() {
      return new CosmeticUsingProto(this);
    }

    /// <summary>Field number for the "backBling" field.</summary>
    public const int BackBlingFieldNumber = 1;
    /// <summary>
    /// Default 0, which serialization, hashing and MergeFrom all treat as absent; the same holds
    /// for the six fields below.
    /// </summary>
    private int backBling_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int BackBling {
      get { return backBling_; }
      set {
        backBling_ = value;
      }
    }

    /// <summary>Field number for the "dance" field.</summary>
    public const int DanceFieldNumber = 2;
    private int dance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Dance {
      get { return dance_; }
      set {
        dance_ = value;
      }
    }

    /// <summary>Field number for the "flyCraft" field.</summary>
    public const int FlyCraftFieldNumber = 3;
    private int flyCraft_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int FlyCraft {
      get { return flyCraft_; }
      set {
        flyCraft_ = value;
      }
    }

    /// <summary>Field number for the "footprint" field.</summary>
    public const int FootprintFieldNumber = 4;
    private int footprint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Footprint {
      get { return footprint_; }
      set {
        footprint_ = value;
      }
    }

    /// <summary>Field number for the "glow" field.</summary>
    public const int GlowFieldNumber = 5;
    private int glow_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Glow {
      get { return glow_; }
      set {
        glow_ = value;
      }
    }

    /// <summary>Field number for the "spray" field.</summary>
    public const int SprayFieldNumber = 6;
    private int spray_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Spray {
      get { return spray_; }
      set {
        spray_ = value;
      }
    }

    /// <summary>Field number for the "voice" field.</summary>
    public const int VoiceFieldNumber = 7;
    private int voice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Voice {
      get { return voice_; }
      set {
        voice_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any argument that is not a CosmeticUsingProto becomes null through the as cast and so
      // compares unequal.
      return Equals(other as CosmeticUsingProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CosmeticUsingProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the fields by value in field-number order and stops at the first difference.
      if (BackBling != other.BackBling) return false;
      if (Dance != other.Dance) return false;
      if (FlyCraft != other.FlyCraft) return false;
      if (Footprint != other.Footprint) return false;
      if (Glow != other.Glow) return false;
      if (Spray != other.Spray) return false;
      if (Voice != other.Voice) return false;
      // The static object.Equals treats two null sets as equal, so two messages that never saw
      // unknown tags match here, while differing unknown data makes them unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each nonzero field's hash; an int hashes to its own value, so
      // BackBling 5 and Dance 3 with all else 0 give 1 ^ 5 ^ 3 = 7. Skipping zeros matches Equals,
      // where 0 and unset are the same value.
      int hash = 1;
      if (BackBling != 0) hash ^= BackBling.GetHashCode();
      if (Dance != 0) hash ^= Dance.GetHashCode();
      if (FlyCraft != 0) hash ^= FlyCraft.GetHashCode();
      if (Footprint != 0) hash ^= Footprint.GetHashCode();
      if (Glow != 0) hash ^= Glow.GetHashCode();
      if (Spray != 0) hash ^= Spray.GetHashCode();
      if (Voice != 0) hash ^= Voice.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text through the library's diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library drives the write and calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number times 8 plus wire type 0 (varint): field 1 gives 8, field 7
      // gives 56. Fields go out in number order and only when nonzero.
      if (BackBling != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BackBling);
      }
      if (Dance != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Dance);
      }
      if (FlyCraft != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FlyCraft);
      }
      if (Footprint != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Footprint);
      }
      if (Glow != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Glow);
      }
      if (Spray != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Spray);
      }
      if (Voice != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Voice);
      }
      // Unknown fields come after all known ones, so data this type cannot interpret survives a
      // round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Each set field costs 1 tag byte plus its varint: BackBling 300 gives 1 + 2 = 3 bytes, and
      // a negative int32 takes 10 varint bytes, so -1 gives 11. All fields at 0 with no unknown
      // data gives 0.
      int size = 0;
      if (BackBling != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BackBling);
      }
      if (Dance != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Dance);
      }
      if (FlyCraft != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FlyCraft);
      }
      if (Footprint != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Footprint);
      }
      if (Glow != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Glow);
      }
      if (Spray != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Spray);
      }
      if (Voice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Voice);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CosmeticUsingProto other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only nonzero source values overwrite, so a 0 in other can never clear a value already set
      // here.
      if (other.BackBling != 0) {
        BackBling = other.BackBling;
      }
      if (other.Dance != 0) {
        Dance = other.Dance;
      }
      if (other.FlyCraft != 0) {
        FlyCraft = other.FlyCraft;
      }
      if (other.Footprint != 0) {
        Footprint = other.Footprint;
      }
      if (other.Glow != 0) {
        Glow = other.Glow;
      }
      if (other.Spray != 0) {
        Spray = other.Spray;
      }
      if (other.Voice != 0) {
        Voice = other.Voice;
      }
      // Combines both unknown-field sets into the one kept by this message.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the current values rather than clearing them first, so reuse a fresh instance
      // to get a clean read.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop. A tag seen twice
      // overwrites the earlier value, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below, including a known field number arriving with another wire
            // type, is stored in _unknownFields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            BackBling = input.ReadInt32();
            break;
          }
          case 16: {
            Dance = input.ReadInt32();
            break;
          }
          case 24: {
            FlyCraft = input.ReadInt32();
            break;
          }
          case 32: {
            Footprint = input.ReadInt32();
            break;
          }
          case 40: {
            Glow = input.ReadInt32();
            break;
          }
          case 48: {
            Spray = input.ReadInt32();
            break;
          }
          case 56: {
            Voice = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
