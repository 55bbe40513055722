/*
 * Stores a ticket record made of a game mode enum, an integer trophy count, a list of player id
 * strings and a ticket id, and converts it to and from the protobuf wire format. Scalar fields
 * holding their default (0 or an empty string) are left off the wire, so after parsing a default
 * cannot be told from an absent value. The player id list is a single RepeatedField changed in
 * place: copies clone it and merges append to it. Writing runs from WriteTo through
 * InternalWriteTo, sized by CalculateSize, and reading runs from MergeFrom(CodedInputStream)
 * through InternalMergeFrom, with unknown fields kept for the round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Core.Proto {
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class TicketDataCache : pb::IMessage<TicketDataCache>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<TicketDataCache> _parser = new pb::MessageParser<TicketDataCache>(() => new TicketDataCache());

    /// <summary>Field number for the "inGameMode" field.</summary>
    public const int InGameModeFieldNumber = 1;
    /// <summary>
    /// Defaults to the enum's 0 value, which is never written to the wire.
    /// </summary>
    private global::Core.Proto.InGameMode inGameMode_;

    /// <summary>Field number for the "trophies" field.</summary>
    public const int TrophiesFieldNumber = 2;
    private int trophies_;

    /// <summary>Field number for the "playerIds" field.</summary>
    public const int PlayerIdsFieldNumber = 3;
    /// <summary>
    /// Writes each id as its own entry with tag 26 (field 3, length-delimited). Strings are not
    /// packed, so a list of n ids costs n tags.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_playerIds_codec
        = pb::FieldCodec.ForString(26);
    /// <summary>
    /// The field is readonly and PlayerIds has no setter, so callers change the list's contents
    /// instead of replacing it. Only the copy constructor assigns a different list.
    /// </summary>
    private readonly pbc::RepeatedField<string> playerIds_ = new pbc::RepeatedField<string>();

    /// <summary>Field number for the "ticketId" field.</summary>
    public const int TicketIdFieldNumber = 4;
    private string ticketId_ = "";

    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<TicketDataCache> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the MatchReflection message list, so this index
      // must match the order of messages there.
      get { return global::Core.Proto.MatchReflection.Descriptor.MessageTypes[16]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TicketDataCache() {
    }

    /// <summary>
    /// Clones the player id list so that adding to the copy's list leaves the original alone. The
    /// other fields are value types or immutable strings and are copied directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TicketDataCache(TicketDataCache other) : this() {
      inGameMode_ = other.inGameMode_;
      trophies_ = other.trophies_;
      playerIds_ = other.playerIds_.Clone();
      ticketId_ = other.ticketId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TicketDataCache Clone() {
      return new TicketDataCache(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Core.Proto.InGameMode InGameMode {
      get { return inGameMode_; }
      set {
        inGameMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Trophies {
      get { return trophies_; }
      set {
        trophies_ = value;
      }
    }

    /// <summary>
    /// Returns the live list, so any change made through it is what Equals, hashing and
    /// serialization see.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> PlayerIds {
      get { return playerIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TicketId {
      get { return ticketId_; }
      set {
        ticketId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as TicketDataCache);
    }

    /// <summary>
    /// Compares the player id lists element by element in order, so the same ids in a different
    /// order make two messages unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(TicketDataCache other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (InGameMode != other.InGameMode) return false;
      if (Trophies != other.Trophies) return false;
      if(!playerIds_.Equals(other.playerIds_)) return false;
      if (TicketId != other.TicketId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The list's hash is always XORed in, even for an empty list, while the scalar fields count
    /// only when they are non-default.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (InGameMode != 0) hash ^= InGameMode.GetHashCode();
      if (Trophies != 0) hash ^= Trophies.GetHashCode();
      hash ^= playerIds_.GetHashCode();
      if (TicketId.Length != 0) hash ^= TicketId.GetHashCode();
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
    /// <summary>
    /// Tag 8 is field 1 and tag 16 is field 2, both varints, and tag 34 is field 4
    /// length-delimited. The enum is written as its integer value, and the list emits its own tags
    /// through the codec.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (InGameMode != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) InGameMode);
      }
      if (Trophies != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Trophies);
      }
      playerIds_.WriteTo(ref output, _repeated_playerIds_codec);
      if (TicketId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(TicketId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Conditions mirror InternalWriteTo. For example, Trophies 300 takes a two-byte varint, so 1 +
    /// 2 = 3 bytes, and a negative count such as -1 is sign-extended to a ten-byte varint, giving
    /// 11 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (InGameMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) InGameMode);
      }
      if (Trophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Trophies);
      }
      size += playerIds_.CalculateSize(_repeated_playerIds_codec);
      if (TicketId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TicketId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Non-default scalars overwrite the current values. Player ids are appended after the existing
    /// ones with duplicates kept, so merging in an equal message doubles the list. A null argument
    /// is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(TicketDataCache other) {
      if (other == null) {
        return;
      }
      if (other.InGameMode != 0) {
        InGameMode = other.InGameMode;
      }
      if (other.Trophies != 0) {
        Trophies = other.Trophies;
      }
      playerIds_.Add(other.playerIds_);
      if (other.TicketId.Length != 0) {
        TicketId = other.TicketId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Tags not listed go to the unknown
    /// fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The cast accepts any integer, so an enum number not named in InGameMode is kept as
            // that raw value instead of going to the unknown fields.
            InGameMode = (global::Core.Proto.InGameMode) input.ReadEnum();
            break;
          }
          case 16: {
            Trophies = input.ReadInt32();
            break;
          }
          case 26: {
            // Appends entries, so parsing into a message that already has ids extends its list
            // instead of replacing it.
            playerIds_.AddEntriesFrom(ref input, _repeated_playerIds_codec);
            break;
          }
          case 34: {
            TicketId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
