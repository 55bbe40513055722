using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Core.Proto {
public sealed class GetSuggestionRes : pb::IMessage<GetSuggestionRes>, pb::IBufferMessage {
  private static readonly pb::MessageParser<GetSuggestionRes> _parser = new pb::MessageParser<GetSuggestionRes>(() => new GetSuggestionRes());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetSuggestionRes> Parser { get { return _parser; } }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::Core.Proto.CommonReflection.Descriptor.MessageTypes[35]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSuggestionRes() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSuggestionRes(GetSuggestionRes other) : this() {
    listCountrySuggestion_ = other.listCountrySuggestion_.Clone();
    listFriendIDsSuggestion_ = other.listFriendIDsSuggestion_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSuggestionRes Clone() {
    return new GetSuggestionRes(this);
  }

  /// <summary>Field number for the "listCountrySuggestion" field.</summary>
  public const int ListCountrySuggestionFieldNumber = 1;
  private static readonly pb::FieldCodec<global::Core.Proto.PlayerInfoProto> _repeated_listCountrySuggestion_codec
      = pb::FieldCodec.ForMessage(10, global::Core.Proto.PlayerInfoProto.Parser);
  private readonly pbc::RepeatedField<global::Core.Proto.PlayerInfoProto> listCountrySuggestion_ = new pbc::RepeatedField<global::Core.Proto.PlayerInfoProto>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::Core.Proto.PlayerInfoProto> ListCountrySuggestion {
    get { return listCountrySuggestion_; }
  }

  /// <summary>Field number for the "listFriendIDsSuggestion" field.</summary>
  public const int ListFriendIDsSuggestionFieldNumber = 2;
  private static readonly pb::FieldCodec<string> _repeated_listFriendIDsSuggestion_codec
      = pb::FieldCodec.ForString(18);
  private readonly pbc::RepeatedField<string> listFriendIDsSuggestion_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> ListFriendIDsSuggestion {
    get { return listFriendIDsSuggestion_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetSuggestionRes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetSuggestionRes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!listCountrySuggestion_.Equals(other.listCountrySuggestion_)) return false;
    if(!listFriendIDsSuggestion_.Equals(other.listFriendIDsSuggestion_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= listCountrySuggestion_.GetHashCode();
    hash ^= listFriendIDsSuggestion_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    output.WriteRawMessage(this);
  #else
    listCountrySuggestion_.WriteTo(output, _repeated_listCountrySuggestion_codec);
    listFriendIDsSuggestion_.WriteTo(output, _repeated_listFriendIDsSuggestion_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  #endif
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    listCountrySuggestion_.WriteTo(ref output, _repeated_listCountrySuggestion_codec);
    listFriendIDsSuggestion_.WriteTo(ref output, _repeated_listFriendIDsSuggestion_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    size += listCountrySuggestion_.CalculateSize(_repeated_listCountrySuggestion_codec);
    size += listFriendIDsSuggestion_.CalculateSize(_repeated_listFriendIDsSuggestion_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetSuggestionRes other) {
    if (other == null) {
      return;
    }
    listCountrySuggestion_.Add(other.listCountrySuggestion_);
    listFriendIDsSuggestion_.Add(other.listFriendIDsSuggestion_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    input.ReadRawMessage(this);
  #else
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          listCountrySuggestion_.AddEntriesFrom(input, _repeated_listCountrySuggestion_codec);
          break;
        }
        case 18: {
          listFriendIDsSuggestion_.AddEntriesFrom(input, _repeated_listFriendIDsSuggestion_codec);
          break;
        }
      }
    }
  #endif
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          listCountrySuggestion_.AddEntriesFrom(ref input, _repeated_listCountrySuggestion_codec);
          break;
        }
        case 18: {
          listFriendIDsSuggestion_.AddEntriesFrom(ref input, _repeated_listFriendIDsSuggestion_codec);
          break;
        }
      }
    }
  }
}
}
