/*
 * Holds a play-again result with four fields (a string id, an int, a list of player strings and an
 * InGameMode value) and converts it to and from the protobuf wire format. Parsing enters through
 * Parser or MergeFrom(CodedInputStream), which hands the buffer to InternalMergeFrom. Writing goes
 * through WriteTo into InternalWriteTo, and CalculateSize must give the same byte count that
 * InternalWriteTo produces. Fields at their default value are neither written nor counted, and
 * unrecognised tags are kept in _unknownFields so they survive a parse-and-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Core.Proto {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class DataPlayAgainSuccess : pb::IMessage<DataPlayAgainSuccess>, pb::IBufferMessage {
    /// <summary>
    /// Shared by all callers; each parse creates a fresh instance through the factory lambda and
    /// fills it via MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<DataPlayAgainSuccess> _parser = new pb::MessageParser<DataPlayAgainSuccess>(() => new DataPlayAgainSuccess());
    /// <summary>
    /// Stays null until a parse or merge meets an unrecognised tag, which is why the write, size
    /// and hash paths test it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DataPlayAgainSuccess> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 selects the fourth message type registered in MatchReflection's file descriptor,
      // so it has to stay in step with the order the messages are declared there.
      get { return MatchReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataPlayAgainSuccess() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataPlayAgainSuccess(DataPlayAgainSuccess other) : this() {
      // Scalar and string fields are copied directly, and since strings are immutable, sharing
      // them between the two instances is harmless.
      ticketId_ = other.ticketId_;
      trophyMatching_ = other.trophyMatching_;
      // The list is cloned so adding to or removing from the copy's Players leaves the original
      // untouched.
      players_ = other.players_.Clone();
      inGameMode_ = other.inGameMode_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DataPlayAgainSuccess Clone() {
      return new DataPlayAgainSuccess(this);
    }

    /// <summary>Field number for the "ticket_id" field.</summary>
    public const int TicketIdFieldNumber = 1;
    private string ticketId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TicketId {
      get { return ticketId_; }
      set {
        // Rejects null with an ArgumentNullException; an empty string is the unset value, and it
        // is what makes the field be skipped on write.
        ticketId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "trophy_matching" field.</summary>
    public const int TrophyMatchingFieldNumber = 2;
    private int trophyMatching_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TrophyMatching {
      get { return trophyMatching_; }
      set {
        trophyMatching_ = value;
      }
    }

    /// <summary>Field number for the "players" field.</summary>
    public const int PlayersFieldNumber = 3;
    private static readonly pb::FieldCodec<string> _repeated_players_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> players_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Players {
      get { return players_; }
    }

    /// <summary>Field number for the "inGameMode" field.</summary>
    public const int InGameModeFieldNumber = 4;
    /// <summary>
    /// Zero is the default enum value, and like the other defaults it is left out of the encoded
    /// output.
    /// </summary>
    private InGameMode inGameMode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InGameMode InGameMode {
      get { return inGameMode_; }
      set {
        inGameMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DataPlayAgainSuccess);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DataPlayAgainSuccess other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field, using ordinal string equality and element-wise list equality, and
      // then compares preserved unknown fields, so two messages that differ only in unrecognised
      // data are unequal.
      if (TicketId != other.TicketId) return false;
      if (TrophyMatching != other.TrophyMatching) return false;
      if(!players_.Equals(other.players_)) return false;
      if (InGameMode != other.InGameMode) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Defaults are skipped, so an unset field and one explicitly set to its default hash alike;
      // this matches Equals, which cannot tell them apart either.
      if (TicketId.Length != 0) hash ^= TicketId.GetHashCode();
      if (TrophyMatching != 0) hash ^= TrophyMatching.GetHashCode();
      hash ^= players_.GetHashCode();
      if (InGameMode != 0) hash ^= InGameMode.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2 (1 << 3 | 2); the writes run in field-number order 1 to
      // 4, with unknown fields last.
      if (TicketId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TicketId);
      }
      if (TrophyMatching != 0) {
        // Tag 16 is field 2 as a varint (2 << 3 | 0), and a negative value takes ten bytes on the
        // wire.
        output.WriteRawTag(16);
        output.WriteInt32(TrophyMatching);
      }
      players_.WriteTo(ref output, _repeated_players_codec);
      if (InGameMode != 0) {
        // Tag 32 is field 4 as a varint, with the enum written as its int value.
        output.WriteRawTag(32);
        output.WriteEnum((int) InGameMode);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TicketId.Length != 0) {
        // Each present field costs one tag byte, since field numbers below 16 fit a single-byte
        // tag, plus its payload: TicketId "abc" gives 1 + 1 length byte + 3 = 5, and
        // TrophyMatching 300 gives 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TicketId);
      }
      if (TrophyMatching != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TrophyMatching);
      }
      size += players_.CalculateSize(_repeated_players_codec);
      if (InGameMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) InGameMode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DataPlayAgainSuccess other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default scalars overwrite the current values, so a merge cannot reset a field
      // back to empty or zero.
      if (other.TicketId.Length != 0) {
        TicketId = other.TicketId;
      }
      if (other.TrophyMatching != 0) {
        TrophyMatching = other.TrophyMatching;
      }
      // Players are appended, not replaced, and duplicates are kept.
      players_.Add(other.players_);
      if (other.InGameMode != 0) {
        InGameMode = other.InGameMode;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing message, which ends the
      // loop. A field seen twice keeps its last value for scalars and accumulates for Players.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not matched below, including a known field number arriving with a different
            // wire type, are stored in _unknownFields so InternalWriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            TicketId = input.ReadString();
            break;
          }
          case 16: {
            TrophyMatching = input.ReadInt32();
            break;
          }
          case 26: {
            players_.AddEntriesFrom(ref input, _repeated_players_codec);
            break;
          }
          case 32: {
            // Any int is accepted and cast, so a value with no named InGameMode member is kept as
            // it is.
            InGameMode = (InGameMode) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
  #endregion

}
