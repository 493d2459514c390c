/*
 * Registers the protobuf file descriptor for the announcement protocol and defines
 * AnnouncementResponse, a three-field reply message with its own wire encoding, copying, merging
 * and equality. The static constructor of AnnouncementReflection builds the descriptor once from
 * embedded bytes. It links the utility and wrapper descriptors it depends on and binds eight CLR
 * message types, in order, to the message types inside it. AnnouncementResponse finds its
 * descriptor by position zero in that list, so the order of the type-info entries matters. For
 * serialization, CalculateSize and InternalWriteTo must skip exactly the same default-valued
 * fields so the computed size matches the bytes written. InternalMergeFrom reads those bytes back
 * by dispatching on each field tag.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SOLRITRA.GrpcService {

  /// <summary>Holder for reflection information generated from Protos/announcement.proto</summary>
  public static partial class AnnouncementReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/announcement.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property runs the static constructor first, so callers always see a fully
      // built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, inside the static constructor, and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per process, before the first access to any static member of this
    /// class.
    /// </summary>
    static AnnouncementReflection() {
      // The Base64 text decodes to the serialized descriptor bytes consumed by FromGeneratedCode
      // below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlQcm90b3MvYW5ub3VuY2VtZW50LnByb3RvEgxhbm5vdW5jZW1lbnQaFFBy",
            "b3Rvcy91dGlsaXR5LnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMu",
            "cHJvdG8iWgoUQW5ub3VuY2VtZW50UmVzcG9uc2USEAoIUmVzcG9uc2UYASAB",
            "KAkSDAoESXNPaxgCIAEoCBIiCgVFcnJvchgDIAEoCzITLnV0aWxpdHkuRXJy",
            "b3JNb2RlbCLMAwoTQW5ub3VuY2VtZW50UmVxdWVzdBIWCg5Bbm5vdW5jZW1l",
            "bnRJZBgBIAEoCRINCgVVc2VycxgCIAEoCRI9ChBBbm5vdW5jZW1lbnREb2Nz",
            "GAMgAygLMiMuYW5ub3VuY2VtZW50LkFubm91bmNlbWVudERvY3NNb2RlbBIN",
            "CgVUaXRsZRgEIAEoCRI2CgtEZXNjcmlwdGlvbhgFIAEoCzIcLmdvb2dsZS5w",
            "cm90b2J1Zi5TdHJpbmdWYWx1ZUgAiAEBEhMKC1Jlc2lkZW5jZUlkGAYgASgJ",
            "EhMKC0RhdGVDcmVhdGVkGAcgASgJEhQKDERhdGVNb2RpZmllZBgIIAEoCRIi",
            "CgVFcnJvchgJIAEoCzITLnV0aWxpdHkuRXJyb3JNb2RlbBIXCg9DcmVhdGVk",
            "QnlVc2VySWQYCiABKAkSLwoIVXNlckxpc3QYCyADKAsyHS5hbm5vdW5jZW1l",
            "bnQuVXNlclJlcXVlc3REYXRhEjgKEEFubm91bmNlbWVudFR5cGUYDCABKA4y",
            "Hi51dGlsaXR5LkFubm91bmNlbWVudFR5cGVNb2RlbBIQCghCdWlsZGluZxgN",
            "IAEoCUIOCgxfRGVzY3JpcHRpb24i0QEKD1VzZXJSZXF1ZXN0RGF0YRIOCgZV",
            "c2VySWQYASABKAkSEQoJRmlyc3ROYW1lGAIgASgJEhAKCExhc3ROYW1lGAMg",
            "ASgJEi8KBE5SSUMYBCABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
            "dWVIAIgBARINCgVFbWFpbBgFIAEoCRIzCghQYXNzcG9ydBgGIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUgBiAEBQgcKBV9OUklDQgsKCV9Q",
            "YXNzcG9ydCIxChdBbm5vdW5jZW1lbnRMb29rdXBNb2RlbBIWCg5Bbm5vdW5j",
            "ZW1lbnRJZBgBIAEoCSI3ChpBbm5vdW5jZW1lbnREb2NMb29rdXBNb2RlbBIZ",
            "ChFBbm5vdW5jZW1lbnREb2NJZBgBIAEoCSIxChpSZXNBbm5vdW5jZW1lbnRM",
            "b29rdXBNb2RlbBITCgtSZXNpZGVuY2VJZBgBIAEoCSJpChFBbm5vdW5jZW1l",
            "bnRzTGlzdBIwCgVJdGVtcxgBIAMoCzIhLmFubm91bmNlbWVudC5Bbm5vdW5j",
            "ZW1lbnRSZXF1ZXN0EiIKBUVycm9yGAIgASgLMhMudXRpbGl0eS5FcnJvck1v",
            "ZGVsIsEBChVBbm5vdW5jZW1lbnREb2NzTW9kZWwSGQoRQW5ub3VuY2VtZW50",
            "RG9jSWQYASABKAkSDAoERmlsZRgCIAEoDBIQCghGaWxlVHlwZRgDIAEoCRIQ",
            "CghGaWxlTmFtZRgEIAEoCRI3CgxBbm5vdW5jZW1lbnQYBSABKAsyIS5hbm5v",
            "dW5jZW1lbnQuQW5ub3VuY2VtZW50UmVxdWVzdBIiCgVFcnJvchgGIAEoCzIT",
            "LnV0aWxpdHkuRXJyb3JNb2RlbDKQBgoPUnBjQW5ub3VuY2VtZW50ElsKEklu",
            "c2VydEFubm91bmNlbWVudBIhLmFubm91bmNlbWVudC5Bbm5vdW5jZW1lbnRS",
            "ZXF1ZXN0GiIuYW5ub3VuY2VtZW50LkFubm91bmNlbWVudFJlc3BvbnNlElsK",
            "ElVwZGF0ZUFubm91bmNlbWVudBIhLmFubm91bmNlbWVudC5Bbm5vdW5jZW1l",
            "bnRSZXF1ZXN0GiIuYW5ub3VuY2VtZW50LkFubm91bmNlbWVudFJlc3BvbnNl",
            "El8KEkRlbGV0ZUFubm91bmNlbWVudBIlLmFubm91bmNlbWVudC5Bbm5vdW5j",
            "ZW1lbnRMb29rdXBNb2RlbBoiLmFubm91bmNlbWVudC5Bbm5vdW5jZW1lbnRS",
            "ZXNwb25zZRJfChNHZXRBbm5vdW5jZW1lbnRCeUlkEiUuYW5ub3VuY2VtZW50",
            "LkFubm91bmNlbWVudExvb2t1cE1vZGVsGiEuYW5ub3VuY2VtZW50LkFubm91",
            "bmNlbWVudFJlcXVlc3QSYAoTR2V0QWxsQW5ub3VuY2VtZW50cxIoLmFubm91",
            "bmNlbWVudC5SZXNBbm5vdW5jZW1lbnRMb29rdXBNb2RlbBofLmFubm91bmNl",
            "bWVudC5Bbm5vdW5jZW1lbnRzTGlzdBJnChZHZXRBbm5vdW5jZW1lbnREb2NC",
            "eUlkEiguYW5ub3VuY2VtZW50LkFubm91bmNlbWVudERvY0xvb2t1cE1vZGVs",
            "GiMuYW5ub3VuY2VtZW50LkFubm91bmNlbWVudERvY3NNb2RlbBJdChdHZXRB",
            "bm5vdW5jZW1lbnRCeVVzZXJJZBIhLmFubm91bmNlbWVudC5Bbm5vdW5jZW1l",
            "bnRSZXF1ZXN0Gh8uYW5ub3VuY2VtZW50LkFubm91bmNlbWVudHNMaXN0ElcK",
            "EUdldE5vdGljZUJ5VXNlcklkEiEuYW5ub3VuY2VtZW50LkFubm91bmNlbWVu",
            "dFJlcXVlc3QaHy5hbm5vdW5jZW1lbnQuQW5ub3VuY2VtZW50c0xpc3RCEqoC",
            "D1JNUy5HcnBjU2VydmljZWIGcHJvdG8z"));
      // The dependency array must list the descriptors the embedded file imports, and the
      // type-info array must follow the file's message order. That order is why
      // AnnouncementResponse uses MessageTypes[0]. In each entry, the first name array lists the
      // message's properties and the second lists its oneof names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SOLRITRA.GrpcService.UtilityReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementResponse), global::SOLRITRA.GrpcService.AnnouncementResponse.Parser, new[]{ "Response", "IsOk", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementRequest), global::SOLRITRA.GrpcService.AnnouncementRequest.Parser, new[]{ "AnnouncementId", "Users", "AnnouncementDocs", "Title", "Description", "ResidenceId", "DateCreated", "DateModified", "Error", "CreatedByUserId", "UserList", "AnnouncementType", "Building" }, new[]{ "Description" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.UserRequestData), global::SOLRITRA.GrpcService.UserRequestData.Parser, new[]{ "UserId", "FirstName", "LastName", "NRIC", "Email", "Passport" }, new[]{ "NRIC", "Passport" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementLookupModel), global::SOLRITRA.GrpcService.AnnouncementLookupModel.Parser, new[]{ "AnnouncementId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementDocLookupModel), global::SOLRITRA.GrpcService.AnnouncementDocLookupModel.Parser, new[]{ "AnnouncementDocId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResAnnouncementLookupModel), global::SOLRITRA.GrpcService.ResAnnouncementLookupModel.Parser, new[]{ "ResidenceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementsList), global::SOLRITRA.GrpcService.AnnouncementsList.Parser, new[]{ "Items", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.AnnouncementDocsModel), global::SOLRITRA.GrpcService.AnnouncementDocsModel.Parser, new[]{ "AnnouncementDocId", "File", "FileType", "FileName", "Announcement", "Error" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed partial class AnnouncementResponse : pb::IMessage<AnnouncementResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by every caller; its factory gives each parse a fresh empty instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<AnnouncementResponse> _parser = new pb::MessageParser<AnnouncementResponse>(() => new AnnouncementResponse());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not handle, so they are written
    /// back out unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<AnnouncementResponse> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the first entry in the type-info array registered by
      // AnnouncementReflection.
      get { return global::SOLRITRA.GrpcService.AnnouncementReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public AnnouncementResponse() {
      // A partial hook; if no other part of the class implements it, the call does nothing.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public AnnouncementResponse(AnnouncementResponse other) : this() {
      // Strings are immutable and the bool is a value, so both can be shared with the source as
      // they are.
      response_ = other.response_;
      isOk_ = other.isOk_;
      // Error gets a deep copy, so changing the clone's ErrorModel cannot affect the source.
      error_ = other.error_ != null ? other.error_.Clone() : null;
      // The unknown fields are cloned too, so the copy re-serializes the same extra bytes as the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public AnnouncementResponse Clone() {
      // Uses the copy constructor, so the result is a deep copy of Error and of the unknown
      // fields.
      return new AnnouncementResponse(this);
    }

    /// <summary>Field number for the "Response" field.</summary>
    public const int ResponseFieldNumber = 1;
    private string response_ = "";
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Response {
      get { return response_; }
      set {
        // Null is rejected with an exception; the field default is the empty string, which also
        // means "not set" on the wire.
        response_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsOk" field.</summary>
    public const int IsOkFieldNumber = 2;
    private bool isOk_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsOk {
      get { return isOk_; }
      set {
        isOk_ = value;
      }
    }

    /// <summary>Field number for the "Error" field.</summary>
    public const int ErrorFieldNumber = 3;
    /// <summary>
    /// Null means the field is absent; the setter stores the given instance as it is, with no copy.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as AnnouncementResponse);
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(AnnouncementResponse other) {
      // A null argument, including a failed cast from Equals(object), is never equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares by value, field by field; Error uses object.Equals, so two null Errors count as
      // equal.
      if (Response != other.Response) return false;
      if (IsOk != other.IsOk) return false;
      if (!object.Equals(Error, other.Error)) return false;
      // Messages with the same known fields but different unknown bytes are treated as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Default-valued fields are skipped, so a new instance hashes to 1. Set fields are combined
      // into the hash by XOR.
      int hash = 1;
      if (Response.Length != 0) hash ^= Response.GetHashCode();
      if (IsOk != false) hash ^= IsOk.GetHashCode();
      if (error_ != null) hash ^= Error.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Produces the JSON diagnostic form, which the DebuggerDisplay attribute on this class also
      // shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 omits default values: an empty Response writes no bytes, and so does a false IsOk.
      if (Response.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(Response);
      }
      if (IsOk != false) {
        // Tag 16 is field 2 with wire type 0 (varint): (2 << 3) | 0 = 16.
        output.WriteRawTag(16);
        output.WriteBool(IsOk);
      }
      if (error_ != null) {
        // Tag 26 is field 3, length-delimited: (3 << 3) | 2 = 26. WriteMessage writes a length
        // prefix before the nested bytes.
        output.WriteRawTag(26);
        output.WriteMessage(Error);
      }
      // Unknown fields are written after the known ones, so tags this type cannot parse still
      // survive a read and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (Response.Length != 0) {
        // One byte for tag 10, plus the length prefix and UTF-8 bytes. For example, "ok" takes 1 +
        // 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Response);
      }
      if (IsOk != false) {
        // One byte for tag 16 and one for the varint value 1; false is never written.
        size += 1 + 1;
      }
      if (error_ != null) {
        // One tag byte, plus ComputeMessageSize, which covers the nested length prefix and the
        // body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(AnnouncementResponse other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset Response to empty or IsOk to
      // false.
      if (other.Response.Length != 0) {
        Response = other.Response;
      }
      if (other.IsOk != false) {
        IsOk = other.IsOk;
      }
      // Error is merged recursively into the existing ErrorModel, which is created only if absent,
      // rather than replaced.
      if (other.error_ != null) {
        if (error_ == null) {
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing goes through InternalMergeFrom, so existing field values are overwritten or
      // merged, not cleared first.
      input.ReadRawMessage(this);
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number arriving with a different
            // wire type, is kept as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // The cases use the same tag values as InternalWriteTo: 10 for Response, 16 for IsOk and
          // 26 for Error.
          case 10: {
            Response = input.ReadString();
            break;
          }
          case 16: {
            IsOk = input.ReadBool();
            break;
          }
          case 26: {
            // If Error appears more than once in the input, later occurrences merge into the same
            // instance, matching how MergeFrom treats messages.
            if (error_ == null) {
              Error = new global::SOLRITRA.GrpcService.ErrorModel();
            }
            input.ReadMessage(Error);
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
