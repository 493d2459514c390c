/*
 * Defines two protocol buffer message classes for complaint data. ComplaintResponse carries a text
 * result, a success flag and an optional ErrorModel. ComplaintRequest carries a complaint's
 * identifiers, a nested UserRequest, a list of ComplaintDocsModel entries, text fields, a
 * StatusModel value and an optional ErrorModel. In both, WriteTo and MergeFrom(CodedInputStream)
 * hand off to the Google.Protobuf runtime, which calls back into the explicit IBufferMessage
 * methods that write or read each field by its wire tag. CalculateSize applies the same presence
 * tests as InternalWriteTo so a length prefix matches the bytes written, and fields at their
 * default value are skipped on write, in hashing and in merging.
 */
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Reply message with three fields: field 1 Response string, field 2 IsOk bool and field 3
    /// Error message; IBufferMessage supplies the span-based read and write paths that the runtime
    /// calls into.
    /// </summary>
    public sealed class ComplaintResponse : pb::IMessage<ComplaintResponse>, pb::IBufferMessage
    {
        /// <summary>
        /// Single shared parser; its factory gives each parse a fresh empty ComplaintResponse,
        /// which InternalMergeFrom then fills.
        /// </summary>
        private static readonly pb::MessageParser<ComplaintResponse> _parser = new pb::MessageParser<ComplaintResponse>(() => new ComplaintResponse());

        /// <summary>
        /// Holds fields read under tags this class does not recognise; it stays null until one
        /// appears, and it is written back after the known fields so that unrecognised data
        /// survives a read followed by a rewrite.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Field numbers form the wire tags as number * 8 + wire type, so Response (1,
        /// length-delimited type 2) is tag 10, IsOk (2, varint type 0) is tag 16 and Error (3, type
        /// 2) is tag 26.
        /// </summary>
        public const int ResponseFieldNumber = 1;

        /// <summary>
        /// Starts empty rather than null, and the setter refuses null, so Response.Length can be
        /// read without a null check.
        /// </summary>
        private string response_ = "";

        public const int IsOkFieldNumber = 2;

        public const int ErrorFieldNumber = 3;

        /// <summary>
        /// False is the default value and is never written or hashed.
        /// </summary>
        private bool isOk_;

        /// <summary>
        /// Null means no error; only a non-null value is written, and merging or parsing creates
        /// one on demand.
        /// </summary>
        private ErrorModel error_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ComplaintResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 0 is this message's position in the ComplaintReflection file descriptor's
            // message list; ComplaintRequest uses index 1, so the order there must match.
            get { return global::SOLRITRA.GrpcService.ComplaintReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintResponse()
        {
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintResponse(ComplaintResponse other) : this()
        {
            // Strings are immutable and can be shared, but the nested ErrorModel and the unknown
            // fields are cloned, so changing the copy's error leaves the source untouched.
            response_ = other.response_;
            isOk_ = other.isOk_;
            error_ = other.error_ != null ? other.error_.Clone() : null;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintResponse Clone()
        {
            // Goes through the copy constructor, so the nested Error is cloned as well.
            return new ComplaintResponse(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Response
        {
            get { return response_; }
            // CheckNotNull throws ArgumentNullException on null; to clear the field, assign an
            // empty string, which is then treated as unset and not written.
            set { response_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsOk
        {
            get { return isOk_; }
            set { isOk_ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ErrorModel Error
        {
            get { return error_; }
            // No null check here: assigning null removes the error field from the output.
            set { error_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // The as cast yields null for any other type, which the typed overload answers with
            // false.
            return Equals(other as ComplaintResponse);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ComplaintResponse other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Fields compare in field-number order; Error uses object.Equals, so two nulls match
            // and otherwise ErrorModel's own Equals decides.
            if (Response != other.Response) return false;
            if (IsOk != other.IsOk) return false;
            if (!object.Equals(Error, other.Error)) return false;
            // Unknown fields count too, so two messages that differ only in unrecognised data are
            // not equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each field that is not at its default, so unset
            // fields leave the hash unchanged and the order of fields does not matter.
            int hash = 1;
            if (Response.Length != 0) hash ^= Response.GetHashCode();
            if (IsOk != false) hash ^= IsOk.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Produces a JSON rendering meant for logs and debugging, not the binary wire form.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields are written only if set, in ascending field number; for Response "abc" this
            // emits tag byte 10, length byte 3, then the three characters.
            if (Response.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Response);
            }
            if (IsOk != false)
            {
                output.WriteRawTag(16);
                output.WriteBool(IsOk);
            }
            if (error_ != null)
            {
                // Tag 26 is followed by the nested message's length and bytes, and WriteMessage
                // takes that length from ErrorModel's CalculateSize.
                output.WriteRawTag(26);
                output.WriteMessage(Error);
            }
            if (_unknownFields != null)
            {
                // Unrecognised fields go last, in the form they were stored.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Mirrors InternalWriteTo field by field; every field number here is below 16, so each
            // tag takes one byte, hence the leading 1 in each sum. Example: Response "abc" adds 1
            // + (1 length byte + 3) = 5, and IsOk true adds 2, for a total of 7.
            int size = 0;
            if (Response.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Response);
            }
            if (IsOk != false)
            {
                // One tag byte plus one byte for the bool varint.
                size += 1 + 1;
            }
            if (error_ != null)
            {
                // ComputeMessageSize includes the nested message's own length prefix.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ComplaintResponse other)
        {
            // A null source is ignored rather than throwing.
            if (other == null)
            {
                return;
            }
            // Scalars are copied only when the source holds a non-default value, so an empty
            // Response or a false IsOk in other never overwrites a set value here; a merge cannot
            // bring a field back to its default.
            if (other.Response.Length != 0)
            {
                Response = other.Response;
            }
            if (other.IsOk != false)
            {
                IsOk = other.IsOk;
            }
            // Error is merged field by field into the existing one, which is created empty first
            // if absent, rather than replaced.
            if (other.error_ != null)
            {
                if (error_ == null)
                {
                    Error = new ErrorModel();
                }
                Error.MergeFrom(other.Error);
            }
            // Unknown fields from both messages are combined rather than replaced.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // ReadRawMessage drives InternalMergeFrom below; reading into a non-empty instance
            // merges, so scalar tags overwrite and nested messages combine.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the current message or input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag not listed, including a known field number with an unexpected
                        // wire type, is stored in _unknownFields instead of being rejected.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                            Response = input.ReadString();
                            break;
                        }
                    case 16: {
                            IsOk = input.ReadBool();
                            break;
                        }
                    case 26: {
                            // If the Error field appears more than once, later occurrences merge
                            // into the same ErrorModel instead of replacing it.
                            if (error_ == null)
                            {
                                Error = new ErrorModel();
                            }
                            input.ReadMessage(Error);
                            break;
                        }
                }
            }
        }

    }

}

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Complaint record message with thirteen fields: identifiers, a nested UserRequest, a repeated
    /// list of ComplaintDocsModel, text and date values held as plain strings, a StatusModel enum
    /// and an optional ErrorModel.
    /// </summary>
    public sealed class ComplaintRequest : pb::IMessage<ComplaintRequest>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<ComplaintRequest> _parser = new pb::MessageParser<ComplaintRequest>(() => new ComplaintRequest());

        /// <summary>
        /// Null until an unrecognised tag is read or merged in; written back after the known
        /// fields.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        /// <summary>
        /// Wire tags follow number * 8 + wire type; strings and messages use type 2, so ComplaintId
        /// is 10, User 18, ComplaintDocs 26, Subject 34 and Message 42, up to UnitNumber at 13 * 8
        /// + 2 = 106, while Status is an enum varint (type 0), giving 6 * 8 = 48.
        /// </summary>
        public const int ComplaintIdFieldNumber = 1;

        public const int UserFieldNumber = 2;

        /// <summary>
        /// Unlike the other strings this one starts null: null means Message was never set, which
        /// HasMessage reports and ClearMessage restores, so an explicitly empty Message is still
        /// written.
        /// </summary>
        private string message_;
        public const int ComplaintDocsFieldNumber = 3;

        private string complaintId_ = "";

        private UserRequest user_;

        /// <summary>
        /// Shared codec for the list: it writes each element under tag 26 and reads each one with
        /// ComplaintDocsModel.Parser; the write, size and read paths all use it.
        /// </summary>
        private static readonly pb::FieldCodec<global::SOLRITRA.GrpcService.ComplaintDocsModel> _repeated_complaintDocs_codec = pb::FieldCodec.ForMessage(26, global::SOLRITRA.GrpcService.ComplaintDocsModel.Parser);

        public const int SubjectFieldNumber = 4;

        public const int MessageFieldNumber = 5;

        public const int StatusFieldNumber = 6;

        public const int DateCreatedFieldNumber = 7;

        public const int DateModifiedFieldNumber = 8;

        public const int ErrorFieldNumber = 9;

        public const int UserIdFieldNumber = 10;

        public const int ResidenceIdFieldNumber = 11;

        public const int BuildingNameFieldNumber = 12;

        public const int UnitNumberFieldNumber = 13;

        /// <summary>
        /// Created up front, so ComplaintDocs is never null; callers change the contents, not the
        /// list itself.
        /// </summary>
        private readonly pbc::RepeatedField<global::SOLRITRA.GrpcService.ComplaintDocsModel> complaintDocs_ = new pbc::RepeatedField<global::SOLRITRA.GrpcService.ComplaintDocsModel>();

        private string subject_ = "";

        /// <summary>
        /// StatusModel.Snull is the default; a Status equal to it is skipped on write, in hashing
        /// and in merging.
        /// </summary>
        private global::SOLRITRA.GrpcService.StatusModel status_ = global::SOLRITRA.GrpcService.StatusModel.Snull;

        private string dateCreated_ = "";

        private string dateModified_ = "";

        /// <summary>
        /// Null means the error field is absent.
        /// </summary>
        private global::SOLRITRA.GrpcService.ErrorModel error_;

        private string userId_ = "";

        private string residenceId_ = "";

        private string buildingName_ = "";

        private string unitNumber_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<ComplaintRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            // Index 1 is this message's position among the ComplaintReflection descriptor's
            // message types.
            get { return global::SOLRITRA.GrpcService.ComplaintReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintRequest()
        {
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintRequest(ComplaintRequest other) : this()
        {
            complaintId_ = other.complaintId_;
            // User and Error are cloned and the list is replaced by its Clone, so the copy does
            // not share those instances with the source; message_ is copied as it is, null
            // included, which keeps HasMessage the same.
            user_ = other.user_ != null ? other.user_.Clone() : null;
            complaintDocs_ = other.complaintDocs_.Clone();
            subject_ = other.subject_;
            message_ = other.message_;
            status_ = other.status_;
            dateCreated_ = other.dateCreated_;
            dateModified_ = other.dateModified_;
            error_ = other.error_ != null ? other.error_.Clone() : null;
            userId_ = other.userId_;
            residenceId_ = other.residenceId_;
            buildingName_ = other.buildingName_;
            unitNumber_ = other.unitNumber_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ComplaintRequest Clone()
        {
            return new ComplaintRequest(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ComplaintId
        {
            get { return complaintId_; }
            // CheckNotNull rejects null with ArgumentNullException; an empty string counts as
            // unset and is not written.
            set { complaintId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserRequest User
        {
            get { return user_; }
            // Assigning null removes User from the output.
            set { user_ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::SOLRITRA.GrpcService.ComplaintDocsModel> ComplaintDocs
        {
            // Getter only: change the documents through the returned list.
            get { return complaintDocs_; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Subject
        {
            get { return subject_; }
            set { subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Message
        {
            // Returns empty text when unset, so callers need HasMessage to tell an unset Message
            // from an empty one.
            get { return message_ ?? ""; }
            set { message_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HasMessage
        {
            // True after any assignment, even of an empty string, and after a parsed tag 42.
            get { return message_ != null; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void ClearMessage()
        {
            // Returns the field to the unset state, so Message is no longer written, hashed or
            // merged.
            message_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StatusModel Status
        {
            get { return status_; }
            // The cast in InternalMergeFrom lets any int arrive from the wire, so Status may hold
            // a value with no named StatusModel member.
            set { status_ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateCreated
        {
            get { return dateCreated_; }
            // Held as free text; no date parsing or format check happens here.
            set { dateCreated_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateModified
        {
            get { return dateModified_; }
            set { dateModified_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ErrorModel Error
        {
            get { return error_; }
            set { error_ = value; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UserId
        {
            get { return userId_; }
            set { userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ResidenceId
        {
            get { return residenceId_; }
            set { residenceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string BuildingName
        {
            get { return buildingName_; }
            set { buildingName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitNumber
        {
            get { return unitNumber_; }
            set { unitNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ComplaintRequest);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ComplaintRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ComplaintId != other.ComplaintId) return false;
            if (!object.Equals(User, other.User)) return false;
            // RepeatedField.Equals compares element by element in order, so the same documents in
            // another order are not equal.
            if (!complaintDocs_.Equals(other.complaintDocs_)) return false;
            if (Subject != other.Subject) return false;
            // Compares through the property, which maps null to empty.
            if (Message != other.Message) return false;
            if (Status != other.Status) return false;
            if (DateCreated != other.DateCreated) return false;
            if (DateModified != other.DateModified) return false;
            if (!object.Equals(Error, other.Error)) return false;
            if (UserId != other.UserId) return false;
            if (ResidenceId != other.ResidenceId) return false;
            if (BuildingName != other.BuildingName) return false;
            if (UnitNumber != other.UnitNumber) return false;
            // Unknown fields take part in equality as well.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Same XOR scheme as ComplaintResponse; the list's hash is always mixed in, and
            // Message contributes only when HasMessage is true.
            int hash = 1;
            if (ComplaintId.Length != 0) hash ^= ComplaintId.GetHashCode();
            if (user_ != null) hash ^= User.GetHashCode();
            hash ^= complaintDocs_.GetHashCode();
            if (Subject.Length != 0) hash ^= Subject.GetHashCode();
            if (HasMessage) hash ^= Message.GetHashCode();
            if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) hash ^= Status.GetHashCode();
            if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
            if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (UserId.Length != 0) hash ^= UserId.GetHashCode();
            if (ResidenceId.Length != 0) hash ^= ResidenceId.GetHashCode();
            if (BuildingName.Length != 0) hash ^= BuildingName.GetHashCode();
            if (UnitNumber.Length != 0) hash ^= UnitNumber.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            // Fields go out in ascending field number; only non-empty strings, non-null messages,
            // a non-Snull Status and a present Message are emitted.
            if (ComplaintId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ComplaintId);
            }
            if (user_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(User);
            }
            // The codec writes one tag-26 record per document and nothing for an empty list.
            complaintDocs_.WriteTo(ref output, _repeated_complaintDocs_codec);
            if (Subject.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Subject);
            }
            // Presence, not length, decides here, so an explicitly empty Message still produces
            // tag 42 followed by length 0.
            if (HasMessage)
            {
                output.WriteRawTag(42);
                output.WriteString(Message);
            }
            if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull)
            {
                output.WriteRawTag(48);
                // Enums are written as a varint of their int value.
                output.WriteEnum((int)Status);
            }
            if (DateCreated.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(DateCreated);
            }
            if (DateModified.Length != 0)
            {
                output.WriteRawTag(66);
                output.WriteString(DateModified);
            }
            if (error_ != null)
            {
                output.WriteRawTag(74);
                output.WriteMessage(Error);
            }
            if (UserId.Length != 0)
            {
                output.WriteRawTag(82);
                output.WriteString(UserId);
            }
            if (ResidenceId.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(ResidenceId);
            }
            if (BuildingName.Length != 0)
            {
                output.WriteRawTag(98);
                output.WriteString(BuildingName);
            }
            if (UnitNumber.Length != 0)
            {
                output.WriteRawTag(106);
                output.WriteString(UnitNumber);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            // Must apply exactly the conditions of InternalWriteTo; every tag stays one byte
            // because field numbers 1 to 13 are below 16. Example: ComplaintId "ab" and a Status
            // whose int value is 1 give (1 + 1 + 2) + (1 + 1) = 6 bytes.
            int size = 0;
            if (ComplaintId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ComplaintId);
            }
            if (user_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(User);
            }
            // Adds the tag and length-prefixed size of each document; zero for an empty list.
            size += complaintDocs_.CalculateSize(_repeated_complaintDocs_codec);
            if (Subject.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
            }
            if (HasMessage)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
            }
            if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull)
            {
                // ComputeEnumSize measures the varint: one byte for values 0 to 127, more for
                // larger values, and ten bytes for a negative value.
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Status);
            }
            if (DateCreated.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DateCreated);
            }
            if (DateModified.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(DateModified);
            }
            if (error_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
            }
            if (UserId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UserId);
            }
            if (ResidenceId.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ResidenceId);
            }
            if (BuildingName.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildingName);
            }
            if (UnitNumber.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitNumber);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ComplaintRequest other)
        {
            // A null source is ignored.
            if (other == null)
            {
                return;
            }
            // Non-empty strings from other overwrite; empty ones leave this value alone.
            if (other.ComplaintId.Length != 0)
            {
                ComplaintId = other.ComplaintId;
            }
            if (other.user_ != null)
            {
                if (user_ == null)
                {
                    User = new global::SOLRITRA.GrpcService.UserRequest();
                }
                User.MergeFrom(other.User);
            }
            // Documents are appended, not replaced, so merging the same source twice doubles the
            // list.
            complaintDocs_.Add(other.complaintDocs_);
            if (other.Subject.Length != 0)
            {
                Subject = other.Subject;
            }
            // Message merges by presence, so an explicitly empty Message in other does overwrite
            // this one.
            if (other.HasMessage)
            {
                Message = other.Message;
            }
            // A Snull status in other never overwrites.
            if (other.Status != global::SOLRITRA.GrpcService.StatusModel.Snull)
            {
                Status = other.Status;
            }
            if (other.DateCreated.Length != 0)
            {
                DateCreated = other.DateCreated;
            }
            if (other.DateModified.Length != 0)
            {
                DateModified = other.DateModified;
            }
            // Error merges into the existing ErrorModel, which is created first if absent.
            if (other.error_ != null)
            {
                if (error_ == null)
                {
                    Error = new global::SOLRITRA.GrpcService.ErrorModel();
                }
                Error.MergeFrom(other.Error);
            }
            if (other.UserId.Length != 0)
            {
                UserId = other.UserId;
            }
            if (other.ResidenceId.Length != 0)
            {
                ResidenceId = other.ResidenceId;
            }
            if (other.BuildingName.Length != 0)
            {
                BuildingName = other.BuildingName;
            }
            if (other.UnitNumber.Length != 0)
            {
                UnitNumber = other.UnitNumber;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            // Reads through InternalMergeFrom; existing values are kept unless the input carries
            // the field.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            // The loop ends when ReadTag returns 0 at the end of this message.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Tags not listed below, including known numbers with an unexpected wire
                        // type, are kept as unknown fields.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                            ComplaintId = input.ReadString();
                            break;
                        }
                    case 18: {
                            // Repeated occurrences of the User tag merge into one UserRequest.
                            if (user_ == null)
                            {
                                User = new global::SOLRITRA.GrpcService.UserRequest();
                            }
                            input.ReadMessage(User);
                            break;
                        }
                    case 26: {
                            // Each tag-26 record adds one parsed document to the end of the list.
                            complaintDocs_.AddEntriesFrom(ref input, _repeated_complaintDocs_codec);
                            break;
                        }
                    case 34: {
                            Subject = input.ReadString();
                            break;
                        }
                    case 42: {
                            // Setting through the property marks Message present even when the
                            // string read is empty.
                            Message = input.ReadString();
                            break;
                        }
                    case 48: {
                            // The raw int is cast without a range check, so enum numbers this code
                            // does not name are kept as they are.
                            Status = (global::SOLRITRA.GrpcService.StatusModel)input.ReadEnum();
                            break;
                        }
                    case 58: {
                            DateCreated = input.ReadString();
                            break;
                        }
                    case 66: {
                            DateModified = input.ReadString();
                            break;
                        }
                    case 74: {
                            if (error_ == null)
                            {
                                Error = new global::SOLRITRA.GrpcService.ErrorModel();
                            }
                            input.ReadMessage(Error);
                            break;
                        }
                    case 82: {
                            UserId = input.ReadString();
                            break;
                        }
                    case 90: {
                            ResidenceId = input.ReadString();
                            break;
                        }
                    case 98: {
                            BuildingName = input.ReadString();
                            break;
                        }
                    case 106: {
                            UnitNumber = input.ReadString();
                            break;
                        }
                }
            }
        }

    }

}
