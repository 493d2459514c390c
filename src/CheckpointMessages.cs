/*
 * Defines three protobuf message classes in the checkpoint schema. CheckpointRequest has eleven
 * fields, CheckpointLookupModel carries only a checkpoint id, and CheckpointsList holds a repeated
 * list of CheckpointRequest plus an optional ErrorModel. Each class stores values in private
 * backing fields, exposes properties whose setters reject null where the wire format needs a
 * value, and implements cloning, equality, hashing, sizing, writing and parsing against the
 * Google.Protobuf runtime. Writing runs WriteTo → WriteRawMessage → InternalWriteTo, and reading
 * runs MergeFrom(stream) → ReadRawMessage → InternalMergeFrom, so CalculateSize must match
 * InternalWriteTo byte for byte. CheckpointsList reads each element through
 * CheckpointRequest.Parser, and every class fetches its schema from
 * CheckpointReflection.Descriptor by position.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SOLRITRA.GrpcService {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class CheckpointRequest : pb::IMessage<CheckpointRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for this type; its factory lambda builds a fresh empty instance for each
    /// parse. CheckpointsList passes this same parser to its items codec, so every list element is
    /// read through it.
    /// </summary>
    private static readonly pb::MessageParser<CheckpointRequest> _parser = new pb::MessageParser<CheckpointRequest>(() => new CheckpointRequest());
    /// <summary>
    /// Collects tags this class does not recognise while parsing, and stays null until one arrives.
    /// The set is cloned, merged, compared, hashed, sized and written back, so unrecognised data
    /// survives a read-then-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CheckpointRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 2 selects this message from the descriptor's MessageTypes, which follow
      // declaration order in the schema; the index must match that order or reflection will
      // describe the wrong message.
      get { return global::SOLRITRA.GrpcService.CheckpointReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member so code holding only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointRequest() {
      // OnConstruction is a partial method; if no other part of the class implements it, the
      // compiler removes the call. The copy constructor chains here, so both constructors run the
      // hook.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointRequest(CheckpointRequest other) : this() {
      // Strings and ByteString are immutable, so sharing references is enough for those fields;
      // only the nested Error and Residence messages are cloned, so edits to the copy never reach
      // the source. Description goes through its property, which accepts null, so absence is
      // copied as absence.
      checkpointId_ = other.checkpointId_;
      title_ = other.title_;
      Description = other.Description;
      status_ = other.status_;
      dateCreated_ = other.dateCreated_;
      dateModified_ = other.dateModified_;
      error_ = other.error_ != null ? other.error_.Clone() : null;
      file_ = other.file_;
      residence_ = other.residence_ != null ? other.residence_.Clone() : null;
      residenceId_ = other.residenceId_;
      checkpointCont_ = other.checkpointCont_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointRequest Clone() {
      // Produces a deep copy through the copy constructor; nested messages and unknown fields are
      // cloned too.
      return new CheckpointRequest(this);
    }

    /// <summary>Field number for the "CheckpointId" field.</summary>
    public const int CheckpointIdFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter refuses null, so the Length checks in the
    /// hashing, sizing, writing and merging code can read it without a null test.
    /// </summary>
    private string checkpointId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string CheckpointId {
      get { return checkpointId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null; to clear the field, assign ""
        // instead.
        checkpointId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 2;
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 3;
    /// <summary>
    /// Has no initializer because Description is a wrapped, nullable string: null means absent,
    /// which differs from a present empty "". Unlike the other string setters, its setter accepts
    /// null.
    /// </summary>
    private string description_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Description {
      get { return description_; }
      set {
        description_ = value;
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 4;
    /// <summary>
    /// Snull is the starting value. Any value equal to it counts as unset and is skipped when
    /// hashing, sizing, writing and merging.
    /// </summary>
    private global::SOLRITRA.GrpcService.StatusModel status_ = global::SOLRITRA.GrpcService.StatusModel.Snull;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SOLRITRA.GrpcService.StatusModel Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "DateCreated" field.</summary>
    public const int DateCreatedFieldNumber = 5;
    private string dateCreated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DateCreated {
      get { return dateCreated_; }
      set {
        dateCreated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DateModified" field.</summary>
    public const int DateModifiedFieldNumber = 6;
    private string dateModified_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DateModified {
      get { return dateModified_; }
      set {
        dateModified_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Error" field.</summary>
    public const int ErrorFieldNumber = 7;
    /// <summary>
    /// Null means absent, and the getter returns null rather than an empty instance, so callers
    /// must test for null before reading members of Error.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    /// <summary>Field number for the "File" field.</summary>
    public const int FileFieldNumber = 8;
    /// <summary>
    /// Null marks File as unset. This field tracks presence explicitly through HasFile and
    /// ClearFile, unlike the plain string fields, where "" and unset look the same.
    /// </summary>
    private pb::ByteString file_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString File {
      // An unset File reads as ByteString.Empty, so only HasFile can tell unset apart from
      // set-to-empty.
      get { return file_ ?? pb::ByteString.Empty; }
      set {
        file_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the File field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasFile {
      get { return file_ != null; }
    }
    /// <summary>Clears the value of the File field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void ClearFile() {
      // After clearing, HasFile is false and the field is left out of writing, sizing and hashing.
      file_ = null;
    }

    /// <summary>Field number for the "Residence" field.</summary>
    public const int ResidenceFieldNumber = 9;
    /// <summary>
    /// Null means absent; merging and parsing create an empty ResidenceRequest on demand before
    /// filling it.
    /// </summary>
    private global::SOLRITRA.GrpcService.ResidenceRequest residence_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SOLRITRA.GrpcService.ResidenceRequest Residence {
      get { return residence_; }
      set {
        residence_ = value;
      }
    }

    /// <summary>Field number for the "ResidenceId" field.</summary>
    public const int ResidenceIdFieldNumber = 10;
    private string residenceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ResidenceId {
      get { return residenceId_; }
      set {
        residenceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CheckpointCont" field.</summary>
    public const int CheckpointContFieldNumber = 11;
    private string checkpointCont_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string CheckpointCont {
      get { return checkpointCont_; }
      set {
        checkpointCont_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, so the typed overload returns false for
      // anything that is not a CheckpointRequest.
      return Equals(other as CheckpointRequest);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CheckpointRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field and stops at the first mismatch. Strings compare by value, so a
      // null Description and a "" Description are unequal. Nested messages use object.Equals,
      // which handles null on either side.
      if (CheckpointId != other.CheckpointId) return false;
      if (Title != other.Title) return false;
      if (Description != other.Description) return false;
      if (Status != other.Status) return false;
      if (DateCreated != other.DateCreated) return false;
      if (DateModified != other.DateModified) return false;
      if (!object.Equals(Error, other.Error)) return false;
      // Compares through the File getter, where unset and set-to-empty both read as
      // ByteString.Empty.
      if (File != other.File) return false;
      if (!object.Equals(Residence, other.Residence)) return false;
      if (ResidenceId != other.ResidenceId) return false;
      if (CheckpointCont != other.CheckpointCont) return false;
      // Unknown fields are compared last; two null sets count as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts from seed 1 and XORs in the hash of each field that differs from its default, so a
      // freshly constructed instance hashes to 1. Because XOR ignores order, the sequence of
      // checks below does not change the result.
      int hash = 1;
      if (CheckpointId.Length != 0) hash ^= CheckpointId.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (description_ != null) hash ^= Description.GetHashCode();
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) hash ^= Status.GetHashCode();
      if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
      if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
      if (error_ != null) hash ^= Error.GetHashCode();
      if (HasFile) hash ^= File.GetHashCode();
      if (residence_ != null) hash ^= Residence.GetHashCode();
      if (ResidenceId.Length != 0) hash ^= ResidenceId.GetHashCode();
      if (CheckpointCont.Length != 0) hash ^= CheckpointCont.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for logging and debugging through the library's diagnostic
      // formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below, which emits the fields.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is (field number << 3) | wire type. CheckpointId is field 1 with
      // length-delimited wire type 2, giving 8 + 2 = 10. Fields at their default are skipped, and
      // fields are written in ascending field-number order.
      if (CheckpointId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(CheckpointId);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Title);
      }
      if (description_ != null) {
        // The codec writes tag 26 and wraps the string in a nested message, so a present but empty
        // Description is still emitted and keeps its presence.
        _single_description_codec.WriteTagAndValue(ref output, Description);
      }
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        // 32 = (4 << 3) | 0, a varint field; the enum is written as its integer value.
        output.WriteRawTag(32);
        output.WriteEnum((int) Status);
      }
      if (DateCreated.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(DateCreated);
      }
      if (DateModified.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(DateModified);
      }
      if (error_ != null) {
        // 58 = (7 << 3) | 2; the nested ErrorModel is written as a length prefix followed by its
        // own encoded bytes.
        output.WriteRawTag(58);
        output.WriteMessage(Error);
      }
      if (HasFile) {
        output.WriteRawTag(66);
        // Written whenever HasFile is true, even for zero bytes, so explicit presence crosses the
        // wire.
        output.WriteBytes(File);
      }
      if (residence_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(Residence);
      }
      if (ResidenceId.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ResidenceId);
      }
      if (CheckpointCont.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(CheckpointCont);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after all known fields, in the order they were collected.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must add exactly the bytes InternalWriteTo emits, under the same conditions. Each "1 +" is
      // a one-byte tag, which holds because every tag here is below 128. Example: CheckpointId
      // "abc" adds 1 + (1 length byte + 3 characters) = 5.
      int size = 0;
      if (CheckpointId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CheckpointId);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (description_ != null) {
        // CalculateSizeWithTag already counts the tag, so no extra 1 is added here.
        size += _single_description_codec.CalculateSizeWithTag(Description);
      }
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (DateCreated.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DateCreated);
      }
      if (DateModified.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DateModified);
      }
      if (error_ != null) {
        // ComputeMessageSize counts the nested message's length prefix plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (HasFile) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(File);
      }
      if (residence_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Residence);
      }
      if (ResidenceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResidenceId);
      }
      if (CheckpointCont.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CheckpointCont);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CheckpointRequest other) {
      // A null source merges nothing.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so a merge can never reset a field to "" or
      // Snull; to clear a field, assign it directly.
      if (other.CheckpointId.Length != 0) {
        CheckpointId = other.CheckpointId;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.description_ != null) {
        // A present source Description replaces ours when ours is absent or when the source value
        // is non-empty. Example: ours "a", source "" keeps "a"; ours null, source "" becomes "".
        if (description_ == null || other.Description != "") {
          Description = other.Description;
        }
      }
      if (other.Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        Status = other.Status;
      }
      if (other.DateCreated.Length != 0) {
        DateCreated = other.DateCreated;
      }
      if (other.DateModified.Length != 0) {
        DateModified = other.DateModified;
      }
      if (other.error_ != null) {
        // Nested messages are merged recursively rather than replaced. An empty ErrorModel is
        // created if ours is missing, then the source's fields are merged in, so fields set only
        // in ours survive.
        if (error_ == null) {
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      if (other.HasFile) {
        // File is replaced whenever the source has it, even with zero bytes, because presence
        // comes from HasFile rather than length.
        File = other.File;
      }
      if (other.residence_ != null) {
        if (residence_ == null) {
          Residence = new global::SOLRITRA.GrpcService.ResidenceRequest();
        }
        Residence.MergeFrom(other.Residence);
      }
      if (other.ResidenceId.Length != 0) {
        ResidenceId = other.ResidenceId;
      }
      if (other.CheckpointCont.Length != 0) {
        CheckpointCont = other.CheckpointCont;
      }
      // UnknownFieldSet.MergeFrom returns the combined set, which may be a new object, so the
      // result must be assigned back.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing into an existing instance merges into its current values instead of resetting them
      // first.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's input, which ends the loop. Each case
      // matches a whole tag, meaning field number plus wire type, so a known field number arriving
      // with another wire type falls to default and is kept as unknown.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so they are written out again on
            // the next serialization.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar tag occurs more than once, each later read overwrites the earlier one,
            // so the last value wins.
            CheckpointId = input.ReadString();
            break;
          }
          case 18: {
            Title = input.ReadString();
            break;
          }
          case 26: {
            string value = _single_description_codec.Read(ref input);
            // Same rule as MergeFrom: a decoded "" replaces Description only when it is still
            // absent.
            if (description_ == null || value != "") {
              Description = value;
            }
            break;
          }
          case 32: {
            // The cast accepts any integer, including one with no named StatusModel member; such a
            // value is stored and written back unchanged.
            Status = (global::SOLRITRA.GrpcService.StatusModel) input.ReadEnum();
            break;
          }
          case 42: {
            DateCreated = input.ReadString();
            break;
          }
          case 50: {
            DateModified = input.ReadString();
            break;
          }
          case 58: {
            // Repeated occurrences of tag 58 merge into the same ErrorModel instead of replacing
            // it, following protobuf's merge rule for embedded messages.
            if (error_ == null) {
              Error = new global::SOLRITRA.GrpcService.ErrorModel();
            }
            input.ReadMessage(Error);
            break;
          }
          case 66: {
            // ReadBytes always sets a non-null value, so HasFile becomes true even for a
            // zero-length payload.
            File = input.ReadBytes();
            break;
          }
          case 74: {
            if (residence_ == null) {
              Residence = new global::SOLRITRA.GrpcService.ResidenceRequest();
            }
            input.ReadMessage(Residence);
            break;
          }
          case 82: {
            ResidenceId = input.ReadString();
            break;
          }
          case 90: {
            CheckpointCont = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Reads and writes Description as a wrapped string under tag 26, field 3 with wire type 2,
    /// which lets null stand for absent. It is static and shared by every instance.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_description_codec
        = pb::FieldCodec.ForClassWrapper<string>(26);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class CheckpointLookupModel : pb::IMessage<CheckpointLookupModel>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; each parse starts from a new empty CheckpointLookupModel.
    /// </summary>
    private static readonly pb::MessageParser<CheckpointLookupModel> _parser = new pb::MessageParser<CheckpointLookupModel>(() => new CheckpointLookupModel());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CheckpointLookupModel> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the descriptor's MessageTypes must match this message's declaration order in
      // the schema.
      get { return global::SOLRITRA.GrpcService.CheckpointReflection.Descriptor.MessageTypes[3]; }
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
    public CheckpointLookupModel() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointLookupModel(CheckpointLookupModel other) : this() {
      // Only one known field; the string is immutable, so copying the reference is enough, and
      // unknown fields are cloned.
      checkpointId_ = other.checkpointId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointLookupModel Clone() {
      return new CheckpointLookupModel(this);
    }

    /// <summary>Field number for the "CheckpointId" field.</summary>
    public const int CheckpointIdFieldNumber = 1;
    /// <summary>
    /// Defaults to "" and the setter refuses null, so Length can be read without a null check.
    /// </summary>
    private string checkpointId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string CheckpointId {
      get { return checkpointId_; }
      set {
        checkpointId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CheckpointLookupModel);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CheckpointLookupModel other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the id by value, then the unknown fields; two instances with the same id and no
      // unknown fields are equal.
      if (CheckpointId != other.CheckpointId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Seed 1 is XORed with the id hash only when the id is non-empty, so an empty lookup hashes
      // to 1.
      if (CheckpointId.Length != 0) hash ^= CheckpointId.GetHashCode();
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
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (CheckpointId.Length != 0) {
        // Uses tag 10 with the same layout as CheckpointRequest's CheckpointId. When
        // CheckpointRequest bytes are parsed as this type, the id is kept and every other field
        // goes into the unknown fields.
        output.WriteRawTag(10);
        output.WriteString(CheckpointId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (CheckpointId.Length != 0) {
        // One tag byte plus the length-prefixed UTF-8 string; for example, id "42" adds 1 + 1 + 2
        // = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CheckpointId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CheckpointLookupModel other) {
      if (other == null) {
        return;
      }
      // An empty source id does not overwrite ours, so merging cannot clear the id.
      if (other.CheckpointId.Length != 0) {
        CheckpointId = other.CheckpointId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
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
            // When tag 10 appears more than once, the last value read is kept.
            CheckpointId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class CheckpointsList : pb::IMessage<CheckpointsList>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; each parse starts from an empty list with no Error.
    /// </summary>
    private static readonly pb::MessageParser<CheckpointsList> _parser = new pb::MessageParser<CheckpointsList>(() => new CheckpointsList());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<CheckpointsList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 4 in the descriptor's MessageTypes must match this message's declaration order in
      // the schema.
      get { return global::SOLRITRA.GrpcService.CheckpointReflection.Descriptor.MessageTypes[4]; }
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
    public CheckpointsList() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointsList(CheckpointsList other) : this() {
      // RepeatedField.Clone copies the list and clones message elements, so the copy's
      // CheckpointRequest items are independent of the source. Error is cloned, or stays null.
      items_ = other.items_.Clone();
      error_ = other.error_ != null ? other.error_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public CheckpointsList Clone() {
      return new CheckpointsList(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Each element is written as tag 10, (1 &lt;&lt; 3) | 2, followed by a length-prefixed
    /// CheckpointRequest, and is read back through CheckpointRequest.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SOLRITRA.GrpcService.CheckpointRequest> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::SOLRITRA.GrpcService.CheckpointRequest.Parser);
    /// <summary>
    /// Readonly with no setter and never null: callers add, remove or clear elements through Items
    /// but cannot swap in another collection.
    /// </summary>
    private readonly pbc::RepeatedField<global::SOLRITRA.GrpcService.CheckpointRequest> items_ = new pbc::RepeatedField<global::SOLRITRA.GrpcService.CheckpointRequest>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::SOLRITRA.GrpcService.CheckpointRequest> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "Error" field.</summary>
    public const int ErrorFieldNumber = 2;
    /// <summary>
    /// Null means no error was reported; merge and parse create an empty ErrorModel on demand.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CheckpointsList);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(CheckpointsList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares the count and then each element in order, so the same items
      // in a different order make the lists unequal.
      if(!items_.Equals(other.items_)) return false;
      if (!object.Equals(Error, other.Error)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The item list is always hashed, even when empty, unlike the optional Error, which is
      // hashed only when present.
      hash ^= items_.GetHashCode();
      if (error_ != null) hash ^= Error.GetHashCode();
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
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes each element as its own tag-10 record, in list order; an empty list writes nothing.
      items_.WriteTo(ref output, _repeated_items_codec);
      if (error_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Error);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // The codec sums, for every element, its tag byte, length prefix and encoded body, matching
      // what WriteTo emits.
      size += items_.CalculateSize(_repeated_items_codec);
      if (error_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(CheckpointsList other) {
      if (other == null) {
        return;
      }
      // Appends the source's items after ours instead of replacing them; merging a 2-item list
      // into a 3-item list gives 5 items, ours first, with duplicates kept.
      items_.Add(other.items_);
      if (other.error_ != null) {
        if (error_ == null) {
          // A missing Error is created empty before merging, so error fields already set in ours
          // are not lost.
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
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
            // Reads one element per tag-10 occurrence and appends it, so elements need not be
            // contiguous on the wire and their order is kept.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 18: {
            // Repeated tag-18 records merge into one ErrorModel rather than replacing it.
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

}

#endregion Designer generated code
