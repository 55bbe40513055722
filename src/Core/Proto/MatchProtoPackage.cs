/*
 * Carries two identifier strings plus at most one result, which is raw bytes, a ListErrorPlayer
 * message or an integer error code, and converts the whole to and from the protobuf wire format.
 * The result's state is shared between res_ and resCase_: every result setter writes both, and
 * every getter, Equals, GetHashCode, CalculateSize and InternalWriteTo checks resCase_ before
 * trusting res_. Writing runs from WriteTo into InternalWriteTo, whose byte count must match
 * CalculateSize. Parsing runs from MergeFrom(CodedInputStream) into InternalMergeFrom, which
 * applies tags in stream order so later scalar values overwrite earlier ones. Fields with
 * unrecognized tags are kept and written back out unchanged.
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
  public sealed class MatchProtoPackage : pb::IMessage<MatchProtoPackage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance serves all callers; its factory lambda gives each parse a fresh, empty
    /// message to fill.
    /// </summary>
    private static readonly pb::MessageParser<MatchProtoPackage> _parser = new pb::MessageParser<MatchProtoPackage>(() => new MatchProtoPackage());

    /// <summary>Field number for the "playerId" field.</summary>
    public const int PlayerIdFieldNumber = 1;

    /// <summary>Field number for the "partyId" field.</summary>
    public const int PartyIdFieldNumber = 5;

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 2;

    /// <summary>Field number for the "listErrorPlayer" field.</summary>
    public const int ListErrorPlayerFieldNumber = 3;

    /// <summary>Field number for the "errorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 4;

    /// <summary>
    /// Stays null until a field with an unrecognized tag is parsed, which is why hashing, writing
    /// and sizing each guard it with a null check.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<MatchProtoPackage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position in the MatchReflection file descriptor's message list,
      // so this index must agree with the order of messages there.
      get { return global::Core.Proto.MatchReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MatchProtoPackage() {
    }

    /// <summary>
    /// Copies only the active result member, so the copy ends with the same ResCase, and None
    /// leaves res_ null. The ByteString is shared because it is immutable, while ListErrorPlayer is
    /// deep-cloned so that editing the copy's nested message cannot change the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MatchProtoPackage(MatchProtoPackage other) : this() {
      playerId_ = other.playerId_;
      partyId_ = other.partyId_;
      switch (other.ResCase) {
        case ResOneofCase.Data:
          Data = other.Data;
          break;
        case ResOneofCase.ListErrorPlayer:
          ListErrorPlayer = other.ListErrorPlayer.Clone();
          break;
        case ResOneofCase.ErrorCode:
          ErrorCode = other.ErrorCode;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public MatchProtoPackage Clone() {
      return new MatchProtoPackage(this);
    }

    /// <summary>
    /// Starts as empty, and the setter rejects null, so Length checks elsewhere need no null guard.
    /// </summary>
    private string playerId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PlayerId {
      get { return playerId_; }
      set {
        playerId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string partyId_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PartyId {
      get { return partyId_; }
      set {
        partyId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Reads return ByteString.Empty whenever another member is active, so an empty result here
    /// cannot be told from an unset one without checking ResCase. Assigning throws on null and
    /// makes Data the active member, discarding any list or error code held before.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString Data {
      get { return resCase_ == ResOneofCase.Data ? (pb::ByteString) res_ : pb::ByteString.Empty; }
      set {
        res_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        resCase_ = ResOneofCase.Data;
      }
    }

    /// <summary>
    /// Unlike Data, assigning null is accepted and clears the result to None. The getter returns
    /// null whenever another member is active, which MergeFrom relies on.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Core.Proto.ListErrorPlayer ListErrorPlayer {
      get { return resCase_ == ResOneofCase.ListErrorPlayer ? (global::Core.Proto.ListErrorPlayer) res_ : null; }
      set {
        res_ = value;
        resCase_ = value == null ? ResOneofCase.None : ResOneofCase.ListErrorPlayer;
      }
    }

    /// <summary>
    /// Assigning any value, even 0, makes ErrorCode the active member. A 0 set this way is still
    /// written as tag 32 followed by a single 0 byte, while an unset error code writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ErrorCode {
      get { return resCase_ == ResOneofCase.ErrorCode ? (int) res_ : 0; }
      set {
        res_ = value;
        resCase_ = ResOneofCase.ErrorCode;
      }
    }

    /// <summary>
    /// Holds the single active result value boxed as object. Only resCase_ tells its real type, so
    /// the two must always change together.
    /// </summary>
    private object res_;
    /// <summary>Enum of possible cases for the "res" oneof.</summary>
    public enum ResOneofCase {
      /// <summary>
      /// Each value equals the field number of its member, and None (0) means no member is set.
      /// </summary>
      None = 0,
      Data = 2,
      ListErrorPlayer = 3,
      ErrorCode = 4,
    }
    private ResOneofCase resCase_ = ResOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResOneofCase ResCase {
      get { return resCase_; }
    }

    /// <summary>
    /// Drops the active result entirely, so afterwards all three result getters return their
    /// defaults.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearRes() {
      resCase_ = ResOneofCase.None;
      res_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as MatchProtoPackage);
    }

    /// <summary>
    /// Compares through the getters, so inactive members read as defaults. The ResCase check then
    /// separates cases that share those defaults: ErrorCode set to 0 and no result at all both read
    /// ErrorCode as 0 but differ in ResCase. Unknown fields take part in equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(MatchProtoPackage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlayerId != other.PlayerId) return false;
      if (PartyId != other.PartyId) return false;
      if (Data != other.Data) return false;
      if (!object.Equals(ListErrorPlayer, other.ListErrorPlayer)) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ResCase != other.ResCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in only non-empty strings, the active result member, its case number
    /// and any unknown fields, so messages that Equals treats as equal hash the same.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (PlayerId.Length != 0) hash ^= PlayerId.GetHashCode();
      if (PartyId.Length != 0) hash ^= PartyId.GetHashCode();
      if (resCase_ == ResOneofCase.Data) hash ^= Data.GetHashCode();
      if (resCase_ == ResOneofCase.ListErrorPlayer) hash ^= ListErrorPlayer.GetHashCode();
      if (resCase_ == ResOneofCase.ErrorCode) hash ^= ErrorCode.GetHashCode();
      hash ^= (int) resCase_;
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
    /// Each tag is (field number &lt;&lt; 3) | wire type: 10 is field 1 length-delimited, 18 is
    /// field 2, 26 is field 3, 32 is field 4 as a varint, and 42 is field 5 length-delimited.
    /// Fields go out in field-number order, which is why PartyId (field 5) follows the result.
    /// Empty strings are skipped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PlayerId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PlayerId);
      }
      if (resCase_ == ResOneofCase.Data) {
        output.WriteRawTag(18);
        output.WriteBytes(Data);
      }
      if (resCase_ == ResOneofCase.ListErrorPlayer) {
        output.WriteRawTag(26);
        output.WriteMessage(ListErrorPlayer);
      }
      if (resCase_ == ResOneofCase.ErrorCode) {
        output.WriteRawTag(32);
        output.WriteInt32(ErrorCode);
      }
      if (PartyId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(PartyId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each added 1 is the one-byte tag, which is enough for field numbers up to 15. For PlayerId
    /// "abc" this gives 1 tag + 1 length byte + 3 characters = 5. Every condition must match
    /// InternalWriteTo's, or a buffer sized from this result will not fit the bytes written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlayerId);
      }
      if (PartyId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PartyId);
      }
      if (resCase_ == ResOneofCase.Data) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Data);
      }
      if (resCase_ == ResOneofCase.ListErrorPlayer) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ListErrorPlayer);
      }
      if (resCase_ == ResOneofCase.ErrorCode) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Non-empty strings overwrite and empty ones leave the current value, so a merge can never
    /// clear a string. The other message's result member replaces this one's, except when both hold
    /// ListErrorPlayer, where the nested lists merge. A null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(MatchProtoPackage other) {
      if (other == null) {
        return;
      }
      if (other.PlayerId.Length != 0) {
        PlayerId = other.PlayerId;
      }
      if (other.PartyId.Length != 0) {
        PartyId = other.PartyId;
      }
      switch (other.ResCase) {
        case ResOneofCase.Data:
          Data = other.Data;
          break;
        case ResOneofCase.ListErrorPlayer:
          // The getter returns null whenever the current member is not ListErrorPlayer, so a Data
          // or ErrorCode value held here is replaced by a new list before merging.
          if (ListErrorPlayer == null) {
            ListErrorPlayer = new global::Core.Proto.ListErrorPlayer();
          }
          ListErrorPlayer.MergeFrom(other.ListErrorPlayer);
          break;
        case ResOneofCase.ErrorCode:
          ErrorCode = other.ErrorCode;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Any tag not listed falls to default
    /// and is stored in the unknown fields instead of being dropped.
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
          case 10: {
            PlayerId = input.ReadString();
            break;
          }
          case 18: {
            Data = input.ReadBytes();
            break;
          }
          case 26: {
            // Building a new message that first absorbs the current list means repeated
            // occurrences of field 3 combine instead of replacing each other. If another member
            // was active, it is discarded.
            global::Core.Proto.ListErrorPlayer subBuilder = new global::Core.Proto.ListErrorPlayer();
            if (resCase_ == ResOneofCase.ListErrorPlayer) {
              subBuilder.MergeFrom(ListErrorPlayer);
            }
            input.ReadMessage(subBuilder);
            ListErrorPlayer = subBuilder;
            break;
          }
          case 32: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 42: {
            PartyId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
