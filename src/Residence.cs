/*
 * Defines two protocol buffer message classes, ResFacility with two string fields and ResBuilding
 * with ten fields, each able to serialize to and from the wire format, clone, compare and hash
 * itself. Parsing starts from the static Parser, which makes an empty instance.
 * MergeFrom(CodedInputStream) then hands off to InternalMergeFrom, which reads tags until the
 * input ends and assigns the matching fields. WriteTo hands off to InternalWriteTo, and
 * CalculateSize must count exactly the bytes that method emits. Default values (empty string, 0,
 * false, Snull) are skipped on write, hash and merge, and unrecognized tags are kept in
 * _unknownFields so they survive a round trip.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace SOLRITRA.GrpcService {
  #region Messages
  /// <summary>Data model of Facility</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class ResFacility : pb::IMessage<ResFacility>, pb::IBufferMessage {
    /// <summary>
    /// Shared by every caller. Each parse calls the factory to get a fresh, empty ResFacility and
    /// then fills it from the input, so no two parsed messages share field state.
    /// </summary>
    private static readonly pb::MessageParser<ResFacility> _parser = new pb::MessageParser<ResFacility>(() => new ResFacility());
    /// <summary>
    /// Holds tags this class does not recognize so they can be written back out. It stays null
    /// until the first unknown field arrives, which is why every method checks it for null before
    /// use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ResFacility> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the file descriptor's message list, so this
      // index has to match where ResFacility sits in that list. Reflection and the JsonFormatter
      // used by ToString both rely on it.
      get { return global::SOLRITRA.GrpcService.ResidenceReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResFacility() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResFacility(ResFacility other) : this() {
      facilityId_ = other.facilityId_;
      facilityName_ = other.facilityName_;
      // Strings are immutable, so sharing them is enough. The unknown-field set is cloned so that
      // later merges into the copy leave the original untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResFacility Clone() {
      return new ResFacility(this);
    }

    /// <summary>Field number for the "FacilityId" field.</summary>
    public const int FacilityIdFieldNumber = 1;
    private string facilityId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string FacilityId {
      get { return facilityId_; }
      set {
        // A null value throws ArgumentNullException. An absent value is the empty string, which is
        // also the default and is left out when writing.
        facilityId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FacilityName" field.</summary>
    public const int FacilityNameFieldNumber = 2;
    private string facilityName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string FacilityName {
      get { return facilityName_; }
      set {
        facilityName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ResFacility);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ResFacility other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared with ordinal equality. Unknown fields count as well, so two messages
      // that differ only in unrecognized tags are not equal.
      if (FacilityId != other.FacilityId) return false;
      if (FacilityName != other.FacilityName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an empty message hashes to 1. A field
      // set to its default hashes the same as one never set, which matches Equals.
      int hash = 1;
      if (FacilityId.Length != 0) hash ^= FacilityId.GetHashCode();
      if (FacilityName.Length != 0) hash ^= FacilityName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text for debugging; this is not the binary format that WriteTo produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The library calls InternalWriteTo below with a buffer-backed context.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left by three, ORed with wire type 2 for
      // length-delimited strings: field 1 gives 10 and field 2 gives 18. An empty string is left
      // out entirely, and a reader then sees the default "".
      if (FacilityId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(FacilityId);
      }
      if (FacilityName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(FacilityName);
      }
      if (_unknownFields != null) {
        // Unknown fields are written last, after the known ones, so a message written again after
        // parsing still carries them.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo. For FacilityId "AB" the total is 1 tag byte
      // plus ComputeStringSize, which is 1 length byte and 2 UTF-8 bytes, so 4.
      int size = 0;
      if (FacilityId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FacilityId);
      }
      if (FacilityName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FacilityName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ResFacility other) {
      // A null source does nothing and raises no error.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so a merge cannot clear a field. Merging FacilityName ""
      // into "North" keeps "North".
      if (other.FacilityId.Length != 0) {
        FacilityId = other.FacilityId;
      }
      if (other.FacilityName.Length != 0) {
        FacilityName = other.FacilityName;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The library calls InternalMergeFrom, so fields already set keep their values unless the
      // input carries them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop. A field seen twice ends
      // with its last value, because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is stored rather than dropped. That includes a known field
            // number sent with a different wire type, because the switch matches the whole tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            FacilityId = input.ReadString();
            break;
          }
          case 18: {
            FacilityName = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>Data model of Building</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class ResBuilding : pb::IMessage<ResBuilding>, pb::IBufferMessage {
    /// <summary>
    /// Each parse gets a fresh ResBuilding from this factory.
    /// </summary>
    private static readonly pb::MessageParser<ResBuilding> _parser = new pb::MessageParser<ResBuilding>(() => new ResBuilding());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ResBuilding> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolved by position in the same message list, so this index must match ResBuilding's
      // place in it.
      get { return global::SOLRITRA.GrpcService.ResidenceReflection.Descriptor.MessageTypes[7]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResBuilding() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResBuilding(ResBuilding other) : this() {
      // Copies field by field. Description goes through its setter, which does no null check, so
      // an absent description stays null in the copy.
      buildingId_ = other.buildingId_;
      buildingName_ = other.buildingName_;
      buildingPrefix_ = other.buildingPrefix_;
      totalFloor_ = other.totalFloor_;
      unitPerFloor_ = other.unitPerFloor_;
      Description = other.Description;
      status_ = other.status_;
      dateCreated_ = other.dateCreated_;
      dateModified_ = other.dateModified_;
      isUnitCreated_ = other.isUnitCreated_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ResBuilding Clone() {
      return new ResBuilding(this);
    }

    /// <summary>Field number for the "BuildingId" field.</summary>
    public const int BuildingIdFieldNumber = 1;
    private string buildingId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string BuildingId {
      get { return buildingId_; }
      set {
        // Null throws here. The string fields use "" as their absent value, and the one exception
        // is Description.
        buildingId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BuildingName" field.</summary>
    public const int BuildingNameFieldNumber = 2;
    private string buildingName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string BuildingName {
      get { return buildingName_; }
      set {
        buildingName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BuildingPrefix" field.</summary>
    public const int BuildingPrefixFieldNumber = 3;
    private string buildingPrefix_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string BuildingPrefix {
      get { return buildingPrefix_; }
      set {
        buildingPrefix_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TotalFloor" field.</summary>
    public const int TotalFloorFieldNumber = 4;
    private int totalFloor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TotalFloor {
      get { return totalFloor_; }
      set {
        // Any int is accepted, including negatives. Zero is the default and is not written.
        totalFloor_ = value;
      }
    }

    /// <summary>Field number for the "UnitPerFloor" field.</summary>
    public const int UnitPerFloorFieldNumber = 5;
    private int unitPerFloor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int UnitPerFloor {
      get { return unitPerFloor_; }
      set {
        unitPerFloor_ = value;
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 6;
    /// <summary>
    /// Description is sent as a wrapper message: the codec nests the string inside a
    /// StringValue-style message under tag 50 (field 6, wire type 2). This gives the field
    /// presence, so null means absent and "" means present but empty.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_description_codec = pb::FieldCodec.ForClassWrapper<string>(50);
    /// <summary>
    /// Starts null, unlike the other string fields, which start empty.
    /// </summary>
    private string description_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Description {
      get { return description_; }
      set {
        // There is no null check here, unlike the other string setters, because null is how the
        // field is marked absent.
        description_ = value;
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 7;
    /// <summary>
    /// Snull is the default value. It is never written, hashed or copied by MergeFrom, so it
    /// behaves as an unset status.
    /// </summary>
    private global::SOLRITRA.GrpcService.StatusModel status_ = global::SOLRITRA.GrpcService.StatusModel.Snull;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::SOLRITRA.GrpcService.StatusModel Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "DateCreated" field.</summary>
    public const int DateCreatedFieldNumber = 8;
    private string dateCreated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DateCreated {
      get { return dateCreated_; }
      set {
        // Dates are kept as plain strings, and no format is enforced here.
        dateCreated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DateModified" field.</summary>
    public const int DateModifiedFieldNumber = 9;
    private string dateModified_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DateModified {
      get { return dateModified_; }
      set {
        dateModified_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsUnitCreated" field.</summary>
    public const int IsUnitCreatedFieldNumber = 10;
    private bool isUnitCreated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsUnitCreated {
      get { return isUnitCreated_; }
      set {
        // Only true is written; false is the default and takes no bytes.
        isUnitCreated_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ResBuilding);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ResBuilding other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BuildingId != other.BuildingId) return false;
      if (BuildingName != other.BuildingName) return false;
      if (BuildingPrefix != other.BuildingPrefix) return false;
      if (TotalFloor != other.TotalFloor) return false;
      if (UnitPerFloor != other.UnitPerFloor) return false;
      // Uses string equality, so null and "" differ: an absent description is not equal to an
      // empty one.
      if (Description != other.Description) return false;
      if (Status != other.Status) return false;
      if (DateCreated != other.DateCreated) return false;
      if (DateModified != other.DateModified) return false;
      if (IsUnitCreated != other.IsUnitCreated) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (BuildingId.Length != 0) hash ^= BuildingId.GetHashCode();
      if (BuildingName.Length != 0) hash ^= BuildingName.GetHashCode();
      if (BuildingPrefix.Length != 0) hash ^= BuildingPrefix.GetHashCode();
      if (TotalFloor != 0) hash ^= TotalFloor.GetHashCode();
      if (UnitPerFloor != 0) hash ^= UnitPerFloor.GetHashCode();
      // Tests the backing field for null instead of the length, so a present but empty description
      // still adds its hash. This keeps the hash consistent with Equals, which treats null and ""
      // as different.
      if (description_ != null) hash ^= Description.GetHashCode();
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) hash ^= Status.GetHashCode();
      if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
      if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
      if (IsUnitCreated != false) hash ^= IsUnitCreated.GetHashCode();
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
      // Tags are the field number times eight plus the wire type. Strings use type 2 (10, 18, 26,
      // 66, 74) and varints use type 0 (32, 40, 56, 80).
      if (BuildingId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(BuildingId);
      }
      if (BuildingName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(BuildingName);
      }
      if (BuildingPrefix.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BuildingPrefix);
      }
      if (TotalFloor != 0) {
        output.WriteRawTag(32);
        // Written as a varint. A negative value takes 10 bytes because it is sign-extended to 64
        // bits.
        output.WriteInt32(TotalFloor);
      }
      if (UnitPerFloor != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(UnitPerFloor);
      }
      if (description_ != null) {
        // The codec writes tag 50, the length and the wrapped string. An empty description is
        // still written, because presence decides this case and content does not.
        _single_description_codec.WriteTagAndValue(ref output, Description);
      }
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        output.WriteRawTag(56);
        // Written as its numeric value. Numbers without a named StatusModel member go out
        // unchanged.
        output.WriteEnum((int) Status);
      }
      if (DateCreated.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(DateCreated);
      }
      if (DateModified.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(DateModified);
      }
      if (IsUnitCreated != false) {
        output.WriteRawTag(80);
        output.WriteBool(IsUnitCreated);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (BuildingId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingId);
      }
      if (BuildingName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingName);
      }
      if (BuildingPrefix.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingPrefix);
      }
      if (TotalFloor != 0) {
        // TotalFloor 12 costs 1 tag byte plus 1 varint byte, so 2; a negative value costs 1 plus
        // 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalFloor);
      }
      if (UnitPerFloor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnitPerFloor);
      }
      if (description_ != null) {
        // The codec's size already includes its own tag byte, so no extra 1 is added here as it is
        // for the other fields.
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
      if (IsUnitCreated != false) {
        // One tag byte plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ResBuilding other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      if (other.BuildingId.Length != 0) {
        BuildingId = other.BuildingId;
      }
      if (other.BuildingName.Length != 0) {
        BuildingName = other.BuildingName;
      }
      if (other.BuildingPrefix.Length != 0) {
        BuildingPrefix = other.BuildingPrefix;
      }
      if (other.TotalFloor != 0) {
        TotalFloor = other.TotalFloor;
      }
      if (other.UnitPerFloor != 0) {
        UnitPerFloor = other.UnitPerFloor;
      }
      if (other.description_ != null) {
        // Presence decides here. An incoming description replaces ours if ours is absent or the
        // incoming one is non-empty. Current "Lobby" with incoming "" stays "Lobby", and current
        // null with incoming "" becomes "".
        if (description_ == null || other.Description != "") {
          Description = other.Description;
        }
      }
      // An incoming Snull counts as unset and leaves the current status alone.
      if (other.Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        Status = other.Status;
      }
      if (other.DateCreated.Length != 0) {
        DateCreated = other.DateCreated;
      }
      if (other.DateModified.Length != 0) {
        DateModified = other.DateModified;
      }
      // A merge can set IsUnitCreated to true but can never set it back to false.
      if (other.IsUnitCreated != false) {
        IsUnitCreated = other.IsUnitCreated;
      }
      // Unknown fields from both messages are kept.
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            BuildingId = input.ReadString();
            break;
          }
          case 18: {
            BuildingName = input.ReadString();
            break;
          }
          case 26: {
            BuildingPrefix = input.ReadString();
            break;
          }
          case 32: {
            TotalFloor = input.ReadInt32();
            break;
          }
          case 40: {
            UnitPerFloor = input.ReadInt32();
            break;
          }
          case 50: {
            // Reads the nested wrapper and returns its string. The same rule as in
            // MergeFrom(ResBuilding) decides whether it replaces the current value.
            string value = _single_description_codec.Read(ref input);
            if (description_ == null || value != "") {
              Description = value;
            }
            break;
          }
          case 56: {
            // The enum is cast without a range check, so numbers that have no named StatusModel
            // member are kept as raw values.
            Status = (global::SOLRITRA.GrpcService.StatusModel) input.ReadEnum();
            break;
          }
          case 66: {
            DateCreated = input.ReadString();
            break;
          }
          case 74: {
            DateModified = input.ReadString();
            break;
          }
          case 80: {
            // Any non-zero varint is read as true.
            IsUnitCreated = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

  #region Services
  #endregion
}

#endregion Designer generated code
