/*
 * Defines two dashboard message types and their protobuf binary encoding. Each type carries a set
 * of text-valued fields plus an optional nested ErrorModel. Callers fill the string properties.
 * Encoding runs from WriteTo into InternalWriteTo, which emits only non-empty fields, and
 * CalculateSize predicts the same byte total beforehand. Decoding runs from Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag and keeps
 * unrecognised fields in _unknownFields so they survive a re-encode. Equality, hashing, cloning
 * and merging all treat an empty string and an absent field as the same value.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace SOLRITRA.GrpcService {

  #region Messages
  public sealed partial class SuperAdminResponse : pb::IMessage<SuperAdminResponse>
      , pb::IBufferMessage
      , pb::IMessage
  {
    /// <summary>
    /// The shared parser's factory builds a fresh SuperAdminResponse for every parse, so parsed
    /// messages never share field state with each other.
    /// </summary>
    private static readonly pb::MessageParser<SuperAdminResponse> _parser = new pb::MessageParser<SuperAdminResponse>(() => new SuperAdminResponse());
    /// <summary>
    /// Holds wire fields whose tags this type does not recognise. It stays null until
    /// InternalMergeFrom meets such a tag, and it is written back after the known fields so
    /// unrecognised data survives a decode and re-encode.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SuperAdminResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects this message from the message list declared in DashboardReflection. The
      // index must match that declaration order, or reflection-based tools such as the JSON
      // formatter would describe the wrong fields.
      get { return global::SOLRITRA.GrpcService.DashboardReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SuperAdminResponse() {
      // OnConstruction is a partial hook: if no other part of the class implements it, the
      // language removes this call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SuperAdminResponse(SuperAdminResponse other) : this() {
      // Strings are immutable, so copying their references is enough. Only the nested Error
      // message and the unknown-field set get their own copies, so that changing the clone cannot
      // alter the source.
      residencyCount_ = other.residencyCount_;
      managementCount_ = other.managementCount_;
      buildingCount_ = other.buildingCount_;
      userCount_ = other.userCount_;
      residencyExpiry_ = other.residencyExpiry_;
      error_ = other.error_ != null ? other.error_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SuperAdminResponse Clone() {
      // Produces an independent copy through the copy constructor; the nested Error is cloned
      // rather than shared.
      return new SuperAdminResponse(this);
    }

    /// <summary>Field number for the "residency_count" field.</summary>
    public const int ResidencyCountFieldNumber = 1;
    /// <summary>
    /// Starts as empty rather than null. The empty string doubles as the "not set" value, which is
    /// why encoding, hashing and merging all test Length before touching the field.
    /// </summary>
    private string residencyCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ResidencyCount {
      get { return residencyCount_; }
      set {
        // A null assignment throws ArgumentNullException; assign an empty string to clear the
        // field instead.
        residencyCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "management_count" field.</summary>
    public const int ManagementCountFieldNumber = 2;
    private string managementCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ManagementCount {
      get { return managementCount_; }
      set {
        managementCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "building_count" field.</summary>
    public const int BuildingCountFieldNumber = 3;
    private string buildingCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string BuildingCount {
      get { return buildingCount_; }
      set {
        buildingCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "user_count" field.</summary>
    public const int UserCountFieldNumber = 4;
    private string userCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserCount {
      get { return userCount_; }
      set {
        userCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "residency_expiry" field.</summary>
    public const int ResidencyExpiryFieldNumber = 5;
    private string residencyExpiry_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ResidencyExpiry {
      get { return residencyExpiry_; }
      set {
        residencyExpiry_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 6;
    /// <summary>
    /// Null means no error was sent. Unlike the string fields it has no non-null default, so
    /// callers must check for null before reading its members.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        // No null check here: assigning null is how the error is cleared. The instance is stored
        // by reference, so later changes to it show up in this message.
        error_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-SuperAdminResponse argument becomes null through the cast and so compares as
      // unequal.
      return Equals(other as SuperAdminResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SuperAdminResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same-instance shortcut skips the field-by-field comparison.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String comparison is ordinal by value, so two messages decoded separately from identical
      // bytes compare equal.
      if (ResidencyCount != other.ResidencyCount) return false;
      if (ManagementCount != other.ManagementCount) return false;
      if (BuildingCount != other.BuildingCount) return false;
      if (UserCount != other.UserCount) return false;
      if (ResidencyExpiry != other.ResidencyExpiry) return false;
      // object.Equals handles null on either side: two nulls are equal, and one null against one
      // instance is unequal.
      if (!object.Equals(Error, other.Error)) return false;
      // Unknown fields count too, so two messages with identical known fields but different
      // unrecognised wire data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-empty field. Empty fields are skipped, which
      // keeps the result consistent with Equals, because an unset field and an empty one are the
      // same value.
      int hash = 1;
      if (ResidencyCount.Length != 0) hash ^= ResidencyCount.GetHashCode();
      if (ManagementCount.Length != 0) hash ^= ManagementCount.GetHashCode();
      if (BuildingCount.Length != 0) hash ^= BuildingCount.GetHashCode();
      if (UserCount.Length != 0) hash ^= UserCount.GetHashCode();
      if (ResidencyExpiry.Length != 0) hash ^= ResidencyExpiry.GetHashCode();
      // Reads error_ for the null test and then hashes through Error; both refer to the same
      // field.
      if (error_ != null) hash ^= Error.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text for logging and debugging. This is a diagnostic form, not
      // the wire encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below, so field-writing logic lives in one
      // place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits, OR'd with wire type 2 for
      // length-delimited data. Field 1 gives 1*8+2 = 10, field 2 gives 18, and so on up to field 6
      // at 50.
      if (ResidencyCount.Length != 0) {
        output.WriteRawTag(10);
        // WriteString emits a length prefix followed by the UTF-8 bytes of the text.
        output.WriteString(ResidencyCount);
      }
      if (ManagementCount.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ManagementCount);
      }
      if (BuildingCount.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BuildingCount);
      }
      if (UserCount.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(UserCount);
      }
      if (ResidencyExpiry.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ResidencyExpiry);
      }
      // The nested error is written only when present. A present but empty ErrorModel still emits
      // tag 50 with a zero length, which a reader treats as "error present".
      if (error_ != null) {
        output.WriteRawTag(50);
        // WriteMessage writes the nested message's size before its body, so its size is computed
        // through that message's own CalculateSize.
        output.WriteMessage(Error);
      }
      if (_unknownFields != null) {
        // Unrecognised fields go last, after all known fields, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo, because the length prefix written for this
      // message when it is nested comes from this total.
      int size = 0;
      if (ResidencyCount.Length != 0) {
        // The leading 1 is the tag byte; every field number here is below 16, so each tag fits in
        // one byte. ComputeStringSize adds the length prefix to the UTF-8 byte count: "42" costs 1
        // + (1 + 2) = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResidencyCount);
      }
      if (ManagementCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ManagementCount);
      }
      if (BuildingCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingCount);
      }
      if (UserCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserCount);
      }
      if (ResidencyExpiry.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResidencyExpiry);
      }
      if (error_ != null) {
        // ComputeMessageSize likewise includes the nested message's length prefix, so an empty
        // ErrorModel costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SuperAdminResponse other) {
      // Merging from null leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so a merge can set a field but never clear it back to
      // empty.
      if (other.ResidencyCount.Length != 0) {
        ResidencyCount = other.ResidencyCount;
      }
      if (other.ManagementCount.Length != 0) {
        ManagementCount = other.ManagementCount;
      }
      if (other.BuildingCount.Length != 0) {
        BuildingCount = other.BuildingCount;
      }
      if (other.UserCount.Length != 0) {
        UserCount = other.UserCount;
      }
      if (other.ResidencyExpiry.Length != 0) {
        ResidencyExpiry = other.ResidencyExpiry;
      }
      // The nested error is merged field by field, not replaced. If this message has none, a new
      // ErrorModel is created first, so it never shares the source's instance.
      if (other.error_ != null) {
        if (error_ == null) {
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      // Appends the source's unknown fields to this message's own.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom below. Fields already set are kept unless the
      // input overwrites them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or of the current length-limited region when
      // this message is nested, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is kept rather than dropped. This includes a known field
            // number sent with another wire type, such as field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same string field appears more than once in the input, the last occurrence
            // wins.
            ResidencyCount = input.ReadString();
            break;
          }
          case 18: {
            ManagementCount = input.ReadString();
            break;
          }
          case 26: {
            BuildingCount = input.ReadString();
            break;
          }
          case 34: {
            UserCount = input.ReadString();
            break;
          }
          case 42: {
            ResidencyExpiry = input.ReadString();
            break;
          }
          case 50: {
            // An existing Error is reused, so repeated occurrences of field 6 merge into one
            // ErrorModel rather than replacing it.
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

  public sealed partial class ManagementAdminResponse : pb::IMessage<ManagementAdminResponse>
      , pb::IBufferMessage
      , pb::IMessage
  {
    /// <summary>
    /// Like SuperAdminResponse, every parse starts from a fresh empty instance.
    /// </summary>
    private static readonly pb::MessageParser<ManagementAdminResponse> _parser = new pb::MessageParser<ManagementAdminResponse>(() => new ManagementAdminResponse());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ManagementAdminResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 places this type right after SuperAdminResponse in DashboardReflection's message
      // list; the two indices must follow that declaration order.
      get { return global::SOLRITRA.GrpcService.DashboardReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ManagementAdminResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ManagementAdminResponse(ManagementAdminResponse other) : this() {
      buildingCount_ = other.buildingCount_;
      userCount_ = other.userCount_;
      pendingComplaint_ = other.pendingComplaint_;
      pendingBill_ = other.pendingBill_;
      serviceProviderCount_ = other.serviceProviderCount_;
      error_ = other.error_ != null ? other.error_.Clone() : null;
      facilityCount_ = other.facilityCount_;
      paymentCount_ = other.paymentCount_;
      userUnitCount_ = other.userUnitCount_;
      taskPendingCount_ = other.taskPendingCount_;
      taskProcessCount_ = other.taskProcessCount_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ManagementAdminResponse Clone() {
      return new ManagementAdminResponse(this);
    }

    /// <summary>Field number for the "building_count" field.</summary>
    public const int BuildingCountFieldNumber = 1;
    /// <summary>
    /// Field numbers 1 through 11 share the same convention: an empty default means "unset", and a
    /// null assignment throws.
    /// </summary>
    private string buildingCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string BuildingCount {
      get { return buildingCount_; }
      set {
        buildingCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "user_count" field.</summary>
    public const int UserCountFieldNumber = 2;
    private string userCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserCount {
      get { return userCount_; }
      set {
        userCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pending_complaint" field.</summary>
    public const int PendingComplaintFieldNumber = 3;
    private string pendingComplaint_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PendingComplaint {
      get { return pendingComplaint_; }
      set {
        pendingComplaint_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "pending_bill" field.</summary>
    public const int PendingBillFieldNumber = 4;
    private string pendingBill_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PendingBill {
      get { return pendingBill_; }
      set {
        pendingBill_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "service_provider_count" field.</summary>
    public const int ServiceProviderCountFieldNumber = 5;
    private string serviceProviderCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ServiceProviderCount {
      get { return serviceProviderCount_; }
      set {
        serviceProviderCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 6;
    /// <summary>
    /// Field 6 is the optional ErrorModel, sitting between the text fields 5 and 7; null means no
    /// error was reported.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        // Stores the given instance as is, without copying; null clears the error.
        error_ = value;
      }
    }

    /// <summary>Field number for the "facility_count" field.</summary>
    public const int FacilityCountFieldNumber = 7;
    /// <summary>
    /// Fields 7 to 11 use the same string pattern as fields 1 to 5.
    /// </summary>
    private string facilityCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FacilityCount {
      get { return facilityCount_; }
      set {
        facilityCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "payment_count" field.</summary>
    public const int PaymentCountFieldNumber = 8;
    private string paymentCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PaymentCount {
      get { return paymentCount_; }
      set {
        paymentCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "user_unit_count" field.</summary>
    public const int UserUnitCountFieldNumber = 9;
    private string userUnitCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserUnitCount {
      get { return userUnitCount_; }
      set {
        userUnitCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "task_pending_count" field.</summary>
    public const int TaskPendingCountFieldNumber = 10;
    private string taskPendingCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TaskPendingCount {
      get { return taskPendingCount_; }
      set {
        taskPendingCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "task_process_count" field.</summary>
    public const int TaskProcessCountFieldNumber = 11;
    private string taskProcessCount_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TaskProcessCount {
      get { return taskProcessCount_; }
      set {
        taskProcessCount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any other type, or null, fails the cast and yields false.
      return Equals(other as ManagementAdminResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ManagementAdminResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in field-number order, with the nested Error at position 6. The first
      // difference ends the check.
      if (BuildingCount != other.BuildingCount) return false;
      if (UserCount != other.UserCount) return false;
      if (PendingComplaint != other.PendingComplaint) return false;
      if (PendingBill != other.PendingBill) return false;
      if (ServiceProviderCount != other.ServiceProviderCount) return false;
      // Handles null errors on either side without a separate null check.
      if (!object.Equals(Error, other.Error)) return false;
      if (FacilityCount != other.FacilityCount) return false;
      if (PaymentCount != other.PaymentCount) return false;
      if (UserUnitCount != other.UserUnitCount) return false;
      if (TaskPendingCount != other.TaskPendingCount) return false;
      if (TaskProcessCount != other.TaskProcessCount) return false;
      // Unrecognised wire data must match as well for the messages to be equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XOR of the non-empty fields' hashes, starting from 1. XOR does not depend on order, so the
      // sequence here does not affect the result.
      int hash = 1;
      if (BuildingCount.Length != 0) hash ^= BuildingCount.GetHashCode();
      if (UserCount.Length != 0) hash ^= UserCount.GetHashCode();
      if (PendingComplaint.Length != 0) hash ^= PendingComplaint.GetHashCode();
      if (PendingBill.Length != 0) hash ^= PendingBill.GetHashCode();
      if (ServiceProviderCount.Length != 0) hash ^= ServiceProviderCount.GetHashCode();
      if (error_ != null) hash ^= Error.GetHashCode();
      if (FacilityCount.Length != 0) hash ^= FacilityCount.GetHashCode();
      if (PaymentCount.Length != 0) hash ^= PaymentCount.GetHashCode();
      if (UserUnitCount.Length != 0) hash ^= UserUnitCount.GetHashCode();
      if (TaskPendingCount.Length != 0) hash ^= TaskPendingCount.GetHashCode();
      if (TaskProcessCount.Length != 0) hash ^= TaskProcessCount.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the buffer-message path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, so Error (field 6) comes between
      // ServiceProviderCount and FacilityCount.
      if (BuildingCount.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BuildingCount);
      }
      if (UserCount.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserCount);
      }
      if (PendingComplaint.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PendingComplaint);
      }
      if (PendingBill.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(PendingBill);
      }
      if (ServiceProviderCount.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ServiceProviderCount);
      }
      if (error_ != null) {
        // 50 is field 6 with wire type 2 (6*8+2).
        output.WriteRawTag(50);
        output.WriteMessage(Error);
      }
      if (FacilityCount.Length != 0) {
        // 58 = 7*8+2, and the same rule gives 66, 74 and 82 for fields 8 to 10.
        output.WriteRawTag(58);
        output.WriteString(FacilityCount);
      }
      if (PaymentCount.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(PaymentCount);
      }
      if (UserUnitCount.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(UserUnitCount);
      }
      if (TaskPendingCount.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(TaskPendingCount);
      }
      if (TaskProcessCount.Length != 0) {
        // 90 = 11*8+2. Field numbers up to 15 keep a one-byte tag, which is why CalculateSize
        // counts 1 for every tag.
        output.WriteRawTag(90);
        output.WriteString(TaskProcessCount);
      }
      if (_unknownFields != null) {
        // Unknown fields come last, matching the order of CalculateSize.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must add up the same bytes that InternalWriteTo emits, field for field.
      int size = 0;
      if (BuildingCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingCount);
      }
      if (UserCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserCount);
      }
      if (PendingComplaint.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PendingComplaint);
      }
      if (PendingBill.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PendingBill);
      }
      if (ServiceProviderCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServiceProviderCount);
      }
      if (error_ != null) {
        // Counts the tag byte plus the nested message with its own length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (FacilityCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FacilityCount);
      }
      if (PaymentCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PaymentCount);
      }
      if (UserUnitCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserUnitCount);
      }
      if (TaskPendingCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskPendingCount);
      }
      if (TaskProcessCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskProcessCount);
      }
      if (_unknownFields != null) {
        // Unrecognised fields add their own encoded size.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ManagementAdminResponse other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // Empty strings in the source do not overwrite values here, so a merge cannot blank out an
      // existing field.
      if (other.BuildingCount.Length != 0) {
        BuildingCount = other.BuildingCount;
      }
      if (other.UserCount.Length != 0) {
        UserCount = other.UserCount;
      }
      if (other.PendingComplaint.Length != 0) {
        PendingComplaint = other.PendingComplaint;
      }
      if (other.PendingBill.Length != 0) {
        PendingBill = other.PendingBill;
      }
      if (other.ServiceProviderCount.Length != 0) {
        ServiceProviderCount = other.ServiceProviderCount;
      }
      // Merges into this message's own ErrorModel, creating one if needed, rather than taking over
      // the source's instance.
      if (other.error_ != null) {
        if (error_ == null) {
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      if (other.FacilityCount.Length != 0) {
        FacilityCount = other.FacilityCount;
      }
      if (other.PaymentCount.Length != 0) {
        PaymentCount = other.PaymentCount;
      }
      if (other.UserUnitCount.Length != 0) {
        UserUnitCount = other.UserUnitCount;
      }
      if (other.TaskPendingCount.Length != 0) {
        TaskPendingCount = other.TaskPendingCount;
      }
      if (other.TaskProcessCount.Length != 0) {
        TaskProcessCount = other.TaskProcessCount;
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merging from a stream keeps fields the input does not mention.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until the input or the enclosing length-limited region runs out.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags are preserved in _unknownFields so they can be written back out
            // unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            BuildingCount = input.ReadString();
            break;
          }
          case 18: {
            UserCount = input.ReadString();
            break;
          }
          case 26: {
            PendingComplaint = input.ReadString();
            break;
          }
          case 34: {
            PendingBill = input.ReadString();
            break;
          }
          case 42: {
            ServiceProviderCount = input.ReadString();
            break;
          }
          case 50: {
            // Repeated field-6 entries accumulate into a single ErrorModel.
            if (error_ == null) {
              Error = new global::SOLRITRA.GrpcService.ErrorModel();
            }
            input.ReadMessage(Error);
            break;
          }
          // Tags 58 to 90 map to fields 7 to 11. A later duplicate of any string field replaces an
          // earlier one.
          case 58: {
            FacilityCount = input.ReadString();
            break;
          }
          case 66: {
            PaymentCount = input.ReadString();
            break;
          }
          case 74: {
            UserUnitCount = input.ReadString();
            break;
          }
          case 82: {
            TaskPendingCount = input.ReadString();
            break;
          }
          case 90: {
            TaskProcessCount = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
