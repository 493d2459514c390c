/*
 * Holds one unit record and encodes it in the protocol buffers binary format. The record has
 * identifiers, lease and sale strings, price, room counts, several amount-named strings, nested
 * building, user, tenant and error messages, and a list of unit documents. Parsing goes through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, and encoding goes through WriteTo
 * into InternalWriteTo. CalculateSize must report exactly the byte count InternalWriteTo writes.
 * Plain strings, numbers, false and the zero enum members count as unset and are skipped, while
 * LeaseFrom, LeaseTo, Description and UnitSoldDate use string wrappers where only null is absent.
 * Tags the class does not recognize are kept in _unknownFields and written back out, so they
 * survive a round trip.
 */
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Google.Protobuf.WellKnownTypes;
using SOLRITRA.GrpcService.Protos;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;
using System;
using static System.Net.Mime.MediaTypeNames;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Implementing IBufferMessage lets the protobuf library drive reading and writing through the
    /// ref-struct contexts in InternalMergeFrom and InternalWriteTo rather than through
    /// stream-based members.
    /// </summary>
    public sealed class UnitRequest : pb::IMessage<UnitRequest>, pb::IBufferMessage
    {
        /// <summary>
        /// The factory creates a new UnitRequest for every parse, so each parsed message starts
        /// from all-default fields rather than sharing state.
        /// </summary>
        private static readonly pb::MessageParser<UnitRequest> _parser = new pb::MessageParser<UnitRequest>(() => new UnitRequest());
        /// <summary>
        /// Stays null until an unrecognized tag is read or merged in. Equals, GetHashCode,
        /// CalculateSize and InternalWriteTo each handle the null case before using it.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<UnitRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 7 selects this message's descriptor from the file descriptor held by
            // UnitReflection. It has to match the message's position there, or reflection-based
            // tools such as the JSON formatter would describe the wrong fields.
            get { return UnitReflection.Descriptor.MessageTypes[7]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitRequest()
        {
        }

        /// <summary>
        /// Strings and scalars are copied directly, since strings are immutable. Nested messages
        /// are cloned when present and stay null when absent, so editing the copy's Building, User,
        /// Tenant or Error does not alter the source.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitRequest(UnitRequest other) : this()
        {
            unitId_ = other.unitId_;
            unitPrefix_ = other.unitPrefix_;
            unitFloorNumber_ = other.unitFloorNumber_;
            unitNumber_ = other.unitNumber_;
            isPrimary_ = other.isPrimary_;
            unitRole_ = other.unitRole_;
            unitFurnishType_ = other.unitFurnishType_;
            unitType_ = other.unitType_;
            LeaseFrom = other.LeaseFrom;
            LeaseTo = other.LeaseTo;
            unitPrice_ = other.unitPrice_;
            numberOfBedRoom_ = other.numberOfBedRoom_;
            numberOfBathroom_ = other.numberOfBathroom_;
            Description = other.Description;
            unitStatus_ = other.unitStatus_;
            UnitSoldDate = other.UnitSoldDate;
            building_ = other.building_ != null ? other.building_.Clone() : null;
            user_ = other.user_ != null ? other.user_.Clone() : null;
            // unitDocs_ is readonly, so a constructor is the only place it can be replaced.
            // Everywhere else the list is changed in place through Add or AddEntriesFrom.
            unitDocs_ = other.unitDocs_.Clone();
            tenant_ = other.tenant_ != null ? other.tenant_.Clone() : null;
            dateCreated_ = other.dateCreated_;
            dateModified_ = other.dateModified_;
            buildingId_ = other.buildingId_;
            userId_ = other.userId_;
            error_ = other.error_ != null ? other.error_.Clone() : null;
            maintainPending_ = other.maintainPending_;
            renovationDeposite_ = other.renovationDeposite_;
            penantyPending_ = other.penantyPending_;
            facilitiesDeposite_ = other.facilitiesDeposite_;
            facilitiesUsagePending_ = other.facilitiesUsagePending_;
            status_ = other.status_;
            maintainPaid_ = other.maintainPaid_;
            penantyPaid_ = other.penantyPaid_;
            facilitiesUsagePaid_ = other.facilitiesUsagePaid_;
            // Unknown fields are cloned too, so data kept for unrecognized tags is carried into
            // the copy.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitRequest Clone()
        {
            // Delegates to the copy constructor, so a field added to the class must also be copied
            // there, or clones will come back with that field at its default.
            return new UnitRequest(this);
        }

        /// <summary>
        /// Field numbers fix the wire tags. A tag is field number times 8 plus the wire type, so
        /// field 1 with length-delimited type 2 gives 1*8+2 = 10, the value matched in
        /// InternalMergeFrom and written in InternalWriteTo.
        /// </summary>
        public const int UnitIdFieldNumber = 1;
        private string unitId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitId
        {
            get { return unitId_; }
            // CheckNotNull throws on null, so plain string fields always hold text. Assigning an
            // empty string clears them, because empty is also their unset value.
            set { unitId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int UnitPrefixFieldNumber = 2;
        private string unitPrefix_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitPrefix
        {
            get { return unitPrefix_; }
            set { unitPrefix_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int UnitFloorNumberFieldNumber = 3;
        private string unitFloorNumber_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitFloorNumber
        {
            get { return unitFloorNumber_; }
            set { unitFloorNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int UnitNumberFieldNumber = 4;
        private string unitNumber_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitNumber
        {
            get { return unitNumber_; }
            set { unitNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int IsPrimaryFieldNumber = 5;
        /// <summary>
        /// false is both the default and the unset value, so a false IsPrimary is never written,
        /// and a reader cannot tell it apart from a missing field.
        /// </summary>
        private bool isPrimary_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsPrimary
        {
            get { return isPrimary_; }
            set { isPrimary_ = value; }
        }

        public const int UnitRoleFieldNumber = 6;
        /// <summary>
        /// Urnull (0) is the unset role. InternalWriteTo skips it, and MergeFrom never copies it,
        /// so merging cannot reset a role back to Urnull.
        /// </summary>
        private UnitRoleModel unitRole_ = UnitRoleModel.Urnull;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitRoleModel UnitRole
        {
            get { return unitRole_; }
            set { unitRole_ = value; }
        }

        public const int UnitFurnishTypeFieldNumber = 7;
        private UnitFurnishTypeModel unitFurnishType_ = UnitFurnishTypeModel.Uftnull;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitFurnishTypeModel UnitFurnishType
        {
            get { return unitFurnishType_; }
            set { unitFurnishType_ = value; }
        }

        public const int UnitTypeFieldNumber = 8;
        private UnitTypeModel unitType_ = UnitTypeModel.Utnull;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitTypeModel UnitType
        {
            get { return unitType_; }
            set { unitType_ = value; }
        }

        public const int LeaseFromFieldNumber = 9;
        /// <summary>
        /// Tag 74 is field 9 with wire type 2 (9*8+2). The class-wrapper codec nests the string in
        /// a small wrapper message, which is what lets a null value (not sent) differ from an empty
        /// string (sent).
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_leaseFrom_codec = pb::FieldCodec.ForClassWrapper<string>(74);
        /// <summary>
        /// Unlike the plain string fields, the default is null, and null means LeaseFrom is absent.
        /// </summary>
        private string leaseFrom_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LeaseFrom
        {
            get { return leaseFrom_; }
            // The setter has no null check, so assigning null removes LeaseFrom from the next
            // encoding, while assigning an empty string keeps it present.
            set { leaseFrom_ = value; }
        }

        public const int LeaseToFieldNumber = 10;
        private static readonly pb::FieldCodec<string> _single_leaseTo_codec = pb::FieldCodec.ForClassWrapper<string>(82);
        private string leaseTo_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LeaseTo
        {
            get { return leaseTo_; }
            set { leaseTo_ = value; }
        }

        public const int UnitPriceFieldNumber = 11;
        /// <summary>
        /// Encoded as a fixed 64-bit value under tag 89 (11*8+1), so a non-zero price always costs
        /// 1 tag byte plus 8 value bytes.
        /// </summary>
        private double unitPrice_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double UnitPrice
        {
            get { return unitPrice_; }
            set { unitPrice_ = value; }
        }

        public const int NumberOfBedRoomFieldNumber = 12;
        /// <summary>
        /// Encoded as a varint int32, so small counts take one byte, while a negative count is
        /// sign-extended and takes ten bytes.
        /// </summary>
        private int numberOfBedRoom_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int NumberOfBedRoom
        {
            get { return numberOfBedRoom_; }
            set { numberOfBedRoom_ = value; }
        }

        public const int NumberOfBathroomFieldNumber = 13;
        private int numberOfBathroom_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int NumberOfBathroom
        {
            get { return numberOfBathroom_; }
            set { numberOfBathroom_ = value; }
        }

        public const int DescriptionFieldNumber = 14;
        /// <summary>
        /// Tag 114 is field 14 with wire type 2 (14*8+2). Description follows the same
        /// null-versus-empty wrapper rule as LeaseFrom.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_description_codec = pb::FieldCodec.ForClassWrapper<string>(114);
        private string description_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Description
        {
            get { return description_; }
            set { description_ = value; }
        }

        public const int UnitStatusFieldNumber = 15;
        /// <summary>
        /// Usnull (0) is unset and is neither written nor merged. UserDeleted and the other members
        /// are sent as their numbers.
        /// </summary>
        private UnitStatusModel unitStatus_ = UnitStatusModel.Usnull;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UnitStatusModel UnitStatus
        {
            get { return unitStatus_; }
            set { unitStatus_ = value; }
        }

        public const int UnitSoldDateFieldNumber = 16;
        /// <summary>
        /// Tag 130 is field 16 with wire type 2 (16*8+2). It is the first tag that needs two varint
        /// bytes, and the codec writes those bytes itself.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_unitSoldDate_codec = pb::FieldCodec.ForClassWrapper<string>(130);
        private string unitSoldDate_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitSoldDate
        {
            get { return unitSoldDate_; }
            set { unitSoldDate_ = value; }
        }

        public const int BuildingFieldNumber = 17;
        /// <summary>
        /// Null until set or read. Both merge paths create an empty BuildingRequest before merging
        /// into it, so a building that arrives in parts is combined rather than replaced.
        /// </summary>
        private BuildingRequest building_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BuildingRequest Building
        {
            get { return building_; }
            set { building_ = value; }
        }

        public const int UserFieldNumber = 18;
        private UserRequest user_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserRequest User
        {
            get { return user_; }
            set { user_ = value; }
        }

        public const int UnitDocsFieldNumber = 19;
        /// <summary>
        /// Tag 154 is field 19 with wire type 2. Each document is written as its own
        /// length-delimited entry under that tag.
        /// </summary>
        private static readonly pb::FieldCodec<UnitDocModel> _repeated_unitDocs_codec = pb::FieldCodec.ForMessage(154, UnitDocModel.Parser);
        /// <summary>
        /// Never null and never reassigned outside a constructor. Callers add, remove or clear
        /// documents through UnitDocs, but cannot swap in another list.
        /// </summary>
        private readonly pbc::RepeatedField<UnitDocModel> unitDocs_ = new pbc::RepeatedField<UnitDocModel>();
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<UnitDocModel> UnitDocs
        {
            get { return unitDocs_; }
        }

        public const int TenantFieldNumber = 20;
        private TenantRequest tenant_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public TenantRequest Tenant
        {
            get { return tenant_; }
            set { tenant_ = value; }
        }

        public const int DateCreatedFieldNumber = 21;
        private string dateCreated_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateCreated
        {
            get { return dateCreated_; }
            set { dateCreated_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int DateModifiedFieldNumber = 22;
        private string dateModified_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateModified
        {
            get { return dateModified_; }
            set { dateModified_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int BuildingIdFieldNumber = 23;
        private string buildingId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string BuildingId
        {
            get { return buildingId_; }
            set { buildingId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int UserIdFieldNumber = 24;
        private string userId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UserId
        {
            get { return userId_; }
            set { userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int ErrorFieldNumber = 25;
        /// <summary>
        /// Optional nested ErrorModel. Null means no error was sent, and the field is only encoded
        /// when it is non-null.
        /// </summary>
        private ErrorModel error_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ErrorModel Error
        {
            get { return error_; }
            set { error_ = value; }
        }

        public const int MaintainPendingFieldNumber = 26;
        /// <summary>
        /// Amount-named values are held as text, and this class never parses them. An empty string
        /// counts as unset and is not written.
        /// </summary>
        private string maintainPending_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string MaintainPending
        {
            get { return maintainPending_; }
            set { maintainPending_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int RenovationDepositeFieldNumber = 27;
        private string renovationDeposite_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string RenovationDeposite
        {
            get { return renovationDeposite_; }
            set { renovationDeposite_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int PenantyPendingFieldNumber = 28;
        private string penantyPending_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PenantyPending
        {
            get { return penantyPending_; }
            set { penantyPending_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FacilitiesDepositeFieldNumber = 29;
        private string facilitiesDeposite_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FacilitiesDeposite
        {
            get { return facilitiesDeposite_; }
            set { facilitiesDeposite_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FacilitiesUsagePendingFieldNumber = 30;
        private string facilitiesUsagePending_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FacilitiesUsagePending
        {
            get { return facilitiesUsagePending_; }
            set { facilitiesUsagePending_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int StatusFieldNumber = 31;
        /// <summary>
        /// Status is a free-form string separate from the UnitStatus enum at field 15. The two are
        /// encoded, merged and compared independently.
        /// </summary>
        private string status_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Status
        {
            get { return status_; }
            set { status_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int MaintainPaidFieldNumber = 32;
        /// <summary>
        /// Field 32 is the first whose tag needs a second byte above 1: 32*8+2 = 258, written as
        /// the varint bytes 130 and 2.
        /// </summary>
        private string maintainPaid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string MaintainPaid
        {
            get { return maintainPaid_; }
            set { maintainPaid_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int PenantyPaidFieldNumber = 33;
        private string penantyPaid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PenantyPaid
        {
            get { return penantyPaid_; }
            set { penantyPaid_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FacilitiesUsagePaidFieldNumber = 34;
        private string facilitiesUsagePaid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FacilitiesUsagePaid
        {
            get { return facilitiesUsagePaid_; }
            set { facilitiesUsagePaid_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // The as cast yields null for any object that is not a UnitRequest, and the typed
            // overload returns false for null.
            return Equals(other as UnitRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(UnitRequest other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (UnitId != other.UnitId) return false;
            if (UnitPrefix != other.UnitPrefix) return false;
            if (UnitFloorNumber != other.UnitFloorNumber) return false;
            if (UnitNumber != other.UnitNumber) return false;
            if (IsPrimary != other.IsPrimary) return false;
            if (UnitRole != other.UnitRole) return false;
            if (UnitFurnishType != other.UnitFurnishType) return false;
            if (UnitType != other.UnitType) return false;
            // String != treats null and empty as different, so an absent LeaseFrom is not equal to
            // a present empty one.
            if (LeaseFrom != other.LeaseFrom) return false;
            if (LeaseTo != other.LeaseTo) return false;
            // Uses bitwise comparison of the doubles. Two NaN prices with identical bits are
            // equal, while 0.0 and -0.0 are not, which differs from the == operator.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(UnitPrice, other.UnitPrice)) return false;
            if (NumberOfBedRoom != other.NumberOfBedRoom) return false;
            if (NumberOfBathroom != other.NumberOfBathroom) return false;
            if (Description != other.Description) return false;
            if (UnitStatus != other.UnitStatus) return false;
            if (UnitSoldDate != other.UnitSoldDate) return false;
            // object.Equals returns true when both are null and false when only one is, and it
            // calls the nested message's Equals only when both are present.
            if (!object.Equals(Building, other.Building)) return false;
            if (!object.Equals(User, other.User)) return false;
            // RepeatedField equality compares count and entries in order, so the same documents in
            // a different order make the messages unequal.
            if (!unitDocs_.Equals(other.unitDocs_)) return false;
            if (!object.Equals(Tenant, other.Tenant)) return false;
            if (DateCreated != other.DateCreated) return false;
            if (DateModified != other.DateModified) return false;
            if (BuildingId != other.BuildingId) return false;
            if (UserId != other.UserId) return false;
            if (!object.Equals(Error, other.Error)) return false;
            if (MaintainPending != other.MaintainPending) return false;
            if (RenovationDeposite != other.RenovationDeposite) return false;
            if (PenantyPending != other.PenantyPending) return false;
            if (FacilitiesDeposite != other.FacilitiesDeposite) return false;
            if (FacilitiesUsagePending != other.FacilitiesUsagePending) return false;
            if (Status != other.Status) return false;
            if (MaintainPaid != other.MaintainPaid) return false;
            if (PenantyPaid != other.PenantyPaid) return false;
            if (FacilitiesUsagePaid != other.FacilitiesUsagePaid) return false;
            // Unknown fields take part too, so two messages with equal known fields but different
            // unrecognized data are unequal.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in a hash for each field that is set, skipping the same
            // defaults that Equals treats as unset. Equal messages therefore hash alike. For
            // example, an empty UnitId adds nothing, just as it would for another message with an
            // empty UnitId.
            int hash = 1;
            if (UnitId.Length != 0) hash ^= UnitId.GetHashCode();
            if (UnitPrefix.Length != 0) hash ^= UnitPrefix.GetHashCode();
            if (UnitFloorNumber.Length != 0) hash ^= UnitFloorNumber.GetHashCode();
            if (UnitNumber.Length != 0) hash ^= UnitNumber.GetHashCode();
            if (IsPrimary != false) hash ^= IsPrimary.GetHashCode();
            if (UnitRole != UnitRoleModel.Urnull) hash ^= UnitRole.GetHashCode();
            if (UnitFurnishType != UnitFurnishTypeModel.Uftnull) hash ^= UnitFurnishType.GetHashCode();
            if (UnitType != UnitTypeModel.Utnull) hash ^= UnitType.GetHashCode();
            // Wrapper fields are tested on the backing field for null rather than on length, so a
            // present but empty LeaseFrom still affects the hash.
            if (leaseFrom_ != null) hash ^= LeaseFrom.GetHashCode();
            if (leaseTo_ != null) hash ^= LeaseTo.GetHashCode();
            // Uses the bitwise comparer's hash, so it agrees with the bitwise comparison in
            // Equals.
            if (UnitPrice != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(UnitPrice);
            if (NumberOfBedRoom != 0) hash ^= NumberOfBedRoom.GetHashCode();
            if (NumberOfBathroom != 0) hash ^= NumberOfBathroom.GetHashCode();
            if (description_ != null) hash ^= Description.GetHashCode();
            if (UnitStatus != UnitStatusModel.Usnull) hash ^= UnitStatus.GetHashCode();
            if (unitSoldDate_ != null) hash ^= UnitSoldDate.GetHashCode();
            if (building_ != null) hash ^= Building.GetHashCode();
            if (user_ != null) hash ^= User.GetHashCode();
            // The document list has no unset check. Its hash is derived from its entries, so lists
            // that Equals treats as equal hash the same.
            hash ^= unitDocs_.GetHashCode();
            if (tenant_ != null) hash ^= Tenant.GetHashCode();
            if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
            if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
            if (BuildingId.Length != 0) hash ^= BuildingId.GetHashCode();
            if (UserId.Length != 0) hash ^= UserId.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (MaintainPending.Length != 0) hash ^= MaintainPending.GetHashCode();
            if (RenovationDeposite.Length != 0) hash ^= RenovationDeposite.GetHashCode();
            if (PenantyPending.Length != 0) hash ^= PenantyPending.GetHashCode();
            if (FacilitiesDeposite.Length != 0) hash ^= FacilitiesDeposite.GetHashCode();
            if (FacilitiesUsagePending.Length != 0) hash ^= FacilitiesUsagePending.GetHashCode();
            if (Status.Length != 0) hash ^= Status.GetHashCode();
            if (MaintainPaid.Length != 0) hash ^= MaintainPaid.GetHashCode();
            if (PenantyPaid.Length != 0) hash ^= PenantyPaid.GetHashCode();
            if (FacilitiesUsagePaid.Length != 0) hash ^= FacilitiesUsagePaid.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Returns a JSON rendering of this message's fields for logging or debugging.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo, so all field-writing logic lives in
            // that one method.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written in field-number order and only when set. A missing field reads
            // back as the same default, so skipping defaults loses nothing for these fields.
            if (UnitId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(UnitId);
            }
            if (UnitPrefix.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(UnitPrefix);
            }
            if (UnitFloorNumber.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(UnitFloorNumber);
            }
            if (UnitNumber.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(UnitNumber);
            }
            if (IsPrimary != false)
            {
                // Tag 40 is field 5 with varint wire type 0 (5*8+0).
                output.WriteRawTag(40);
                output.WriteBool(IsPrimary);
            }
            if (UnitRole != UnitRoleModel.Urnull)
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)UnitRole);
            }
            if (UnitFurnishType != UnitFurnishTypeModel.Uftnull)
            {
                output.WriteRawTag(56);
                output.WriteEnum((int)UnitFurnishType);
            }
            if (UnitType != UnitTypeModel.Utnull)
            {
                output.WriteRawTag(64);
                output.WriteEnum((int)UnitType);
            }
            if (leaseFrom_ != null)
            {
                // The codec writes tag 74, a length prefix and the wrapper holding the string. An
                // empty LeaseFrom is still written, because only null skips this branch.
                _single_leaseFrom_codec.WriteTagAndValue(ref output, LeaseFrom);
            }
            if (leaseTo_ != null)
            {
                _single_leaseTo_codec.WriteTagAndValue(ref output, LeaseTo);
            }
            if (UnitPrice != 0D)
            {
                // Tag 89 is field 11 with the fixed 64-bit wire type 1, followed by the 8 raw
                // bytes of the double.
                output.WriteRawTag(89);
                output.WriteDouble(UnitPrice);
            }
            if (NumberOfBedRoom != 0)
            {
                output.WriteRawTag(96);
                output.WriteInt32(NumberOfBedRoom);
            }
            if (NumberOfBathroom != 0)
            {
                output.WriteRawTag(104);
                output.WriteInt32(NumberOfBathroom);
            }
            if (description_ != null)
            {
                _single_description_codec.WriteTagAndValue(ref output, Description);
            }
            if (UnitStatus != UnitStatusModel.Usnull)
            {
                output.WriteRawTag(120);
                output.WriteEnum((int)UnitStatus);
            }
            if (unitSoldDate_ != null)
            {
                _single_unitSoldDate_codec.WriteTagAndValue(ref output, UnitSoldDate);
            }
            if (building_ != null)
            {
                // Fields 16 and up need two tag bytes: field 17 gives 17*8+2 = 138, sent as the
                // varint pair 138, 1.
                output.WriteRawTag(138, 1);
                output.WriteMessage(Building);
            }
            if (user_ != null)
            {
                output.WriteRawTag(146, 1);
                output.WriteMessage(User);
            }
            // Writes one tagged, length-prefixed entry per document in list order. An empty list
            // writes nothing.
            unitDocs_.WriteTo(ref output, _repeated_unitDocs_codec);
            if (tenant_ != null)
            {
                output.WriteRawTag(162, 1);
                output.WriteMessage(Tenant);
            }
            if (DateCreated.Length != 0)
            {
                output.WriteRawTag(170, 1);
                output.WriteString(DateCreated);
            }
            if (DateModified.Length != 0)
            {
                output.WriteRawTag(178, 1);
                output.WriteString(DateModified);
            }
            if (BuildingId.Length != 0)
            {
                output.WriteRawTag(186, 1);
                output.WriteString(BuildingId);
            }
            if (UserId.Length != 0)
            {
                output.WriteRawTag(194, 1);
                output.WriteString(UserId);
            }
            if (error_ != null)
            {
                output.WriteRawTag(202, 1);
                output.WriteMessage(Error);
            }
            if (MaintainPending.Length != 0)
            {
                output.WriteRawTag(210, 1);
                output.WriteString(MaintainPending);
            }
            if (RenovationDeposite.Length != 0)
            {
                output.WriteRawTag(218, 1);
                output.WriteString(RenovationDeposite);
            }
            if (PenantyPending.Length != 0)
            {
                output.WriteRawTag(226, 1);
                output.WriteString(PenantyPending);
            }
            if (FacilitiesDeposite.Length != 0)
            {
                output.WriteRawTag(234, 1);
                output.WriteString(FacilitiesDeposite);
            }
            if (FacilitiesUsagePending.Length != 0)
            {
                output.WriteRawTag(242, 1);
                output.WriteString(FacilitiesUsagePending);
            }
            if (Status.Length != 0)
            {
                output.WriteRawTag(250, 1);
                output.WriteString(Status);
            }
            if (MaintainPaid.Length != 0)
            {
                // 258 is 32*8+2. Its low seven bits are 2, which becomes 130 with the continuation
                // bit set, followed by a second byte of 2.
                output.WriteRawTag(130, 2);
                output.WriteString(MaintainPaid);
            }
            if (PenantyPaid.Length != 0)
            {
                output.WriteRawTag(138, 2);
                output.WriteString(PenantyPaid);
            }
            if (FacilitiesUsagePaid.Length != 0)
            {
                output.WriteRawTag(146, 2);
                output.WriteString(FacilitiesUsagePaid);
            }
            if (_unknownFields != null)
            {
                // Unknown fields are written last, after all known fields, so data under tags this
                // class does not recognize is passed on rather than dropped.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must mirror InternalWriteTo branch for branch. The result is used to size buffers
            // and the length prefix when this message is nested in another, so a condition changed
            // in only one of the two methods produces a malformed encoding.
            int size = 0;
            if (UnitId.Length != 0)
            {
                // One tag byte plus ComputeStringSize, which counts the UTF-8 bytes and their
                // varint length prefix. A 5-character ASCII UnitId therefore costs 1 + 1 + 5 = 7
                // bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitId);
            }
            if (UnitPrefix.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitPrefix);
            }
            if (UnitFloorNumber.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitFloorNumber);
            }
            if (UnitNumber.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitNumber);
            }
            if (IsPrimary != false)
            {
                // One tag byte and one value byte, since true always encodes as the single varint
                // byte 1.
                size += 1 + 1;
            }
            if (UnitRole != UnitRoleModel.Urnull)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)UnitRole);
            }
            if (UnitFurnishType != UnitFurnishTypeModel.Uftnull)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)UnitFurnishType);
            }
            if (UnitType != UnitTypeModel.Utnull)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)UnitType);
            }
            if (leaseFrom_ != null)
            {
                // The codec's size covers the tag, the wrapper's length prefix and the inner
                // string. A present empty string still costs bytes here, matching InternalWriteTo.
                size += _single_leaseFrom_codec.CalculateSizeWithTag(LeaseFrom);
            }
            if (leaseTo_ != null)
            {
                size += _single_leaseTo_codec.CalculateSizeWithTag(LeaseTo);
            }
            if (UnitPrice != 0D)
            {
                // One tag byte plus a fixed 8 bytes, whatever the price value.
                size += 1 + 8;
            }
            if (NumberOfBedRoom != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfBedRoom);
            }
            if (NumberOfBathroom != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfBathroom);
            }
            if (description_ != null)
            {
                size += _single_description_codec.CalculateSizeWithTag(Description);
            }
            if (UnitStatus != UnitStatusModel.Usnull)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)UnitStatus);
            }
            if (unitSoldDate_ != null)
            {
                size += _single_unitSoldDate_codec.CalculateSizeWithTag(UnitSoldDate);
            }
            if (building_ != null)
            {
                // Two tag bytes for field 17, plus ComputeMessageSize, which includes the nested
                // message's length prefix.
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Building);
            }
            if (user_ != null)
            {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(User);
            }
            // Includes each entry's tag, length prefix and body, and is zero for an empty list.
            size += unitDocs_.CalculateSize(_repeated_unitDocs_codec);
            if (tenant_ != null)
            {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Tenant);
            }
            if (DateCreated.Length != 0)
            {
                // From field 16 onward every tag takes two bytes, hence the 2 instead of 1.
                size += 2 + pb::CodedOutputStream.ComputeStringSize(DateCreated);
            }
            if (DateModified.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(DateModified);
            }
            if (BuildingId.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(BuildingId);
            }
            if (UserId.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(UserId);
            }
            if (error_ != null)
            {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(Error);
            }
            if (MaintainPending.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(MaintainPending);
            }
            if (RenovationDeposite.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(RenovationDeposite);
            }
            if (PenantyPending.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(PenantyPending);
            }
            if (FacilitiesDeposite.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(FacilitiesDeposite);
            }
            if (FacilitiesUsagePending.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(FacilitiesUsagePending);
            }
            if (Status.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(Status);
            }
            if (MaintainPaid.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(MaintainPaid);
            }
            if (PenantyPaid.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(PenantyPaid);
            }
            if (FacilitiesUsagePaid.Length != 0)
            {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(FacilitiesUsagePaid);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Overlays another message onto this one, and a null other changes nothing. Plain fields
        /// are copied only when set in other, so an empty string, zero or false in other never
        /// clears a value here. To reset a field, assign it directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(UnitRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.UnitId.Length != 0)
            {
                UnitId = other.UnitId;
            }
            if (other.UnitPrefix.Length != 0)
            {
                UnitPrefix = other.UnitPrefix;
            }
            if (other.UnitFloorNumber.Length != 0)
            {
                UnitFloorNumber = other.UnitFloorNumber;
            }
            if (other.UnitNumber.Length != 0)
            {
                UnitNumber = other.UnitNumber;
            }
            if (other.IsPrimary != false)
            {
                IsPrimary = other.IsPrimary;
            }
            if (other.UnitRole != UnitRoleModel.Urnull)
            {
                UnitRole = other.UnitRole;
            }
            if (other.UnitFurnishType != UnitFurnishTypeModel.Uftnull)
            {
                UnitFurnishType = other.UnitFurnishType;
            }
            if (other.UnitType != UnitTypeModel.Utnull)
            {
                UnitType = other.UnitType;
            }
            if (other.leaseFrom_ != null)
            {
                // For wrappers, a present but empty value in other fills a null field here but
                // does not overwrite existing text. If this LeaseFrom is "A" and other's is "", it
                // stays "A"; if this one is null, it becomes "".
                if (leaseFrom_ == null || other.LeaseFrom != "")
                {
                    LeaseFrom = other.LeaseFrom;
                }
            }
            if (other.leaseTo_ != null)
            {
                if (leaseTo_ == null || other.LeaseTo != "")
                {
                    LeaseTo = other.LeaseTo;
                }
            }
            // A zero price in other is treated as unset, so merging never brings UnitPrice back to
            // 0.
            if (other.UnitPrice != 0D)
            {
                UnitPrice = other.UnitPrice;
            }
            if (other.NumberOfBedRoom != 0)
            {
                NumberOfBedRoom = other.NumberOfBedRoom;
            }
            if (other.NumberOfBathroom != 0)
            {
                NumberOfBathroom = other.NumberOfBathroom;
            }
            if (other.description_ != null)
            {
                if (description_ == null || other.Description != "")
                {
                    Description = other.Description;
                }
            }
            if (other.UnitStatus != UnitStatusModel.Usnull)
            {
                UnitStatus = other.UnitStatus;
            }
            if (other.unitSoldDate_ != null)
            {
                if (unitSoldDate_ == null || other.UnitSoldDate != "")
                {
                    UnitSoldDate = other.UnitSoldDate;
                }
            }
            if (other.building_ != null)
            {
                // An absent nested message is first created empty and then merged recursively, so
                // existing Building fields survive unless other's Building sets them.
                if (building_ == null)
                {
                    Building = new BuildingRequest();
                }
                Building.MergeFrom(other.Building);
            }
            if (other.user_ != null)
            {
                if (user_ == null)
                {
                    User = new UserRequest();
                }
                User.MergeFrom(other.User);
            }
            // Documents are appended, not replaced: merging a message with 2 documents into one
            // with 3 leaves 5.
            unitDocs_.Add(other.unitDocs_);
            if (other.tenant_ != null)
            {
                if (tenant_ == null)
                {
                    Tenant = new TenantRequest();
                }
                Tenant.MergeFrom(other.Tenant);
            }
            if (other.DateCreated.Length != 0)
            {
                DateCreated = other.DateCreated;
            }
            if (other.DateModified.Length != 0)
            {
                DateModified = other.DateModified;
            }
            if (other.BuildingId.Length != 0)
            {
                BuildingId = other.BuildingId;
            }
            if (other.UserId.Length != 0)
            {
                UserId = other.UserId;
            }
            if (other.error_ != null)
            {
                if (error_ == null)
                {
                    Error = new ErrorModel();
                }
                Error.MergeFrom(other.Error);
            }
            if (other.MaintainPending.Length != 0)
            {
                MaintainPending = other.MaintainPending;
            }
            if (other.RenovationDeposite.Length != 0)
            {
                RenovationDeposite = other.RenovationDeposite;
            }
            if (other.PenantyPending.Length != 0)
            {
                PenantyPending = other.PenantyPending;
            }
            if (other.FacilitiesDeposite.Length != 0)
            {
                FacilitiesDeposite = other.FacilitiesDeposite;
            }
            if (other.FacilitiesUsagePending.Length != 0)
            {
                FacilitiesUsagePending = other.FacilitiesUsagePending;
            }
            if (other.Status.Length != 0)
            {
                Status = other.Status;
            }
            if (other.MaintainPaid.Length != 0)
            {
                MaintainPaid = other.MaintainPaid;
            }
            if (other.PenantyPaid.Length != 0)
            {
                PenantyPaid = other.PenantyPaid;
            }
            if (other.FacilitiesUsagePaid.Length != 0)
            {
                FacilitiesUsagePaid = other.FacilitiesUsagePaid;
            }
            // Unknown fields from other are combined with this message's own rather than replacing
            // them.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage reads until the input ends and dispatches into InternalMergeFrom.
            // Reading into an existing instance merges into it rather than clearing it first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            // Reads tags until ReadTag returns 0 at end of input. Unlike MergeFrom(UnitRequest), a
            // plain field that arrives on the wire is assigned even when it is zero or empty, and
            // a later occurrence of the same tag overwrites an earlier one.
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag not listed is stored in _unknownFields rather than rejected.
                        // That includes a known field number sent with an unexpected wire type,
                        // since the switch matches the whole tag.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        UnitId = input.ReadString();
                        break;
                    case 18:
                        UnitPrefix = input.ReadString();
                        break;
                    case 26:
                        UnitFloorNumber = input.ReadString();
                        break;
                    case 34:
                        UnitNumber = input.ReadString();
                        break;
                    case 40:
                        IsPrimary = input.ReadBool();
                        break;
                    case 48:
                        // The cast keeps any number, so a value outside UnitRoleModel such as 9 is
                        // stored as it is and written back unchanged by InternalWriteTo.
                        UnitRole = (UnitRoleModel)input.ReadEnum();
                        break;
                    case 56:
                        UnitFurnishType = (UnitFurnishTypeModel)input.ReadEnum();
                        break;
                    case 64:
                        UnitType = (UnitTypeModel)input.ReadEnum();
                        break;
                    case 74:
                        {
                            string value = _single_leaseFrom_codec.Read(ref input);
                            // Same rule as MergeFrom: an empty wrapper value only fills a null
                            // field, so a later empty occurrence of tag 74 cannot blank out an
                            // earlier non-empty LeaseFrom.
                            if (leaseFrom_ == null || value != "")
                            {
                                LeaseFrom = value;
                            }
                            break;
                        }
                    case 82:
                        {
                            string value = _single_leaseTo_codec.Read(ref input);
                            if (leaseTo_ == null || value != "")
                            {
                                LeaseTo = value;
                            }
                            break;
                        }
                    case 89:
                        // Tag 89 is followed by 8 raw bytes, which are read as a little-endian
                        // double.
                        UnitPrice = input.ReadDouble();
                        break;
                    case 96:
                        NumberOfBedRoom = input.ReadInt32();
                        break;
                    case 104:
                        NumberOfBathroom = input.ReadInt32();
                        break;
                    case 114:
                        {
                            string value = _single_description_codec.Read(ref input);
                            if (description_ == null || value != "")
                            {
                                Description = value;
                            }
                            break;
                        }
                    case 120:
                        UnitStatus = (UnitStatusModel)input.ReadEnum();
                        break;
                    case 130:
                        {
                            string value = _single_unitSoldDate_codec.Read(ref input);
                            if (unitSoldDate_ == null || value != "")
                            {
                                UnitSoldDate = value;
                            }
                            break;
                        }
                    case 138:
                        // A repeated tag 138 merges into the Building already read instead of
                        // replacing it.
                        if (building_ == null)
                        {
                            Building = new BuildingRequest();
                        }
                        input.ReadMessage(Building);
                        break;
                    case 146:
                        if (user_ == null)
                        {
                            User = new UserRequest();
                        }
                        input.ReadMessage(User);
                        break;
                    case 154:
                        // Tag 154 may appear many times, and each occurrence adds its document to
                        // the end of the list.
                        unitDocs_.AddEntriesFrom(ref input, _repeated_unitDocs_codec);
                        break;
                    case 162:
                        if (tenant_ == null)
                        {
                            Tenant = new TenantRequest();
                        }
                        input.ReadMessage(Tenant);
                        break;
                    case 170:
                        DateCreated = input.ReadString();
                        break;
                    case 178:
                        DateModified = input.ReadString();
                        break;
                    case 186:
                        BuildingId = input.ReadString();
                        break;
                    case 194:
                        UserId = input.ReadString();
                        break;
                    case 202:
                        if (error_ == null)
                        {
                            Error = new ErrorModel();
                        }
                        input.ReadMessage(Error);
                        break;
                    case 210:
                        MaintainPending = input.ReadString();
                        break;
                    case 218:
                        RenovationDeposite = input.ReadString();
                        break;
                    case 226:
                        PenantyPending = input.ReadString();
                        break;
                    case 234:
                        FacilitiesDeposite = input.ReadString();
                        break;
                    case 242:
                        FacilitiesUsagePending = input.ReadString();
                        break;
                    case 250:
                        Status = input.ReadString();
                        break;
                    // Two-byte tags appear here as their full value: 258 is field 32 with wire
                    // type 2.
                    case 258:
                        MaintainPaid = input.ReadString();
                        break;
                    case 266:
                        PenantyPaid = input.ReadString();
                        break;
                    case 274:
                        FacilitiesUsagePaid = input.ReadString();
                        break;
                }
            }
        }
    }
}
