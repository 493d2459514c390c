/*
 * Holds one account or fee record as a protocol buffers message and converts it to and from the
 * protobuf binary wire format. Values live in private fields behind properties. String and byte
 * properties refuse null, while User, Error and Description use null to mean the field is absent.
 * InternalWriteTo and CalculateSize walk the fields in the same order under the same presence
 * tests, so the size computed for a message matches the bytes written. InternalMergeFrom reads
 * tags until the input ends and routes each one to its field, keeping unrecognised tags in
 * _unknownFields, which Equals, GetHashCode, Clone, MergeFrom and the writer all carry along.
 */
namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// The interfaces tie the type into the protobuf runtime: IMessage for parsing and writing,
    /// IDeepCloneable for Clone, and IBufferMessage for the context-based InternalWriteTo and
    /// InternalMergeFrom, which WriteTo and MergeFrom(CodedInputStream) delegate to.
    /// </summary>
    public sealed class AccountsRequest : Google.Protobuf.IMessage<AccountsRequest>, Google.Protobuf.IMessage, System.IEquatable<AccountsRequest>, Google.Protobuf.IDeepCloneable<AccountsRequest>, Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Tags the parser did not recognise, kept so they survive a parse-then-write round trip.
        /// It stays null until the first unknown tag arrives, and each method that touches it
        /// checks for that null state.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        /// <summary>
        /// Each FieldNumber constant is the number used on the wire. The tag the writer emits is
        /// that number shifted left three bits plus a wire type, so field 1, a length-delimited
        /// string, becomes tag 1 * 8 + 2 = 10, the value matched by case 10 in InternalMergeFrom.
        /// </summary>
        public const int AccountsIdFieldNumber = 1;
        /// <summary>
        /// Strings start empty, which is also the default the writer skips. An empty AccountsId is
        /// never written and reads back as empty, so empty and unset cannot be told apart.
        /// </summary>
        private string accountsId_ = "";

        public const int UserFieldNumber = 2;
        /// <summary>
        /// Nested message where null means not present. Unlike the string fields it has no non-null
        /// initial value, so callers must check for null before reading its members.
        /// </summary>
        private UserRequest user_;

        public const int FeeTitleFieldNumber = 3;
        private string feeTitle_ = "";

        public const int FeesFieldNumber = 4;
        /// <summary>
        /// Double with wire type 1 (fixed 64-bit), giving tag 4 * 8 + 1 = 33 and always eight value
        /// bytes.
        /// </summary>
        private double fees_;

        public const int DescriptionFieldNumber = 5;
        /// <summary>
        /// This is the only string field without an initial value. It is carried through a wrapper
        /// codec, so null means absent, while an empty string is a real, present value that is
        /// still written.
        /// </summary>
        private string description_;

        public const int PaymentStatusFieldNumber = 6;
        /// <summary>
        /// Each enum field starts at the member that the writer, size and hash code treat as
        /// default, and a field holding that member is not written.
        /// </summary>
        private PaymentStatusModel paymentStatus_ = PaymentStatusModel.Nill;

        public const int DateCreatedFieldNumber = 7;
        private string dateCreated_ = "";

        public const int DateModifiedFieldNumber = 8;
        private string dateModified_ = "";

        public const int ErrorFieldNumber = 9;
        private ErrorModel error_;

        public const int ResidenceIdFieldNumber = 10;
        private string residenceId_ = "";

        public const int CreatedByUserIdFieldNumber = 11;
        private string createdByUserId_ = "";

        public const int UsersListFieldNumber = 12;
        /// <summary>
        /// Readonly, so the list object is created once and can be filled, cleared or appended to
        /// but never replaced. That is why UsersList has no setter and MergeFrom appends rather
        /// than assigns.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<UserRequest> usersList_ = new Google.Protobuf.Collections.RepeatedField<UserRequest>();

        public const int PaymentForFieldNumber = 13;
        private BillModel paymentFor_ = BillModel.BillNill;

        public const int UnitIdFieldNumber = 14;
        private string unitId_ = "";

        public const int RepeatFieldNumber = 15;
        private string repeat_ = "";

        public const int SendDateFieldNumber = 16;
        private string sendDate_ = "";

        public const int IsCloseFieldNumber = 17;
        private bool isClose_;

        public const int VerifiedByAdminFieldNumber = 18;
        private bool verifiedByAdmin_;

        public const int PaymentByFieldNumber = 19;
        private PaymentByModel paymentBy_ = PaymentByModel.NillPaymentBy;

        public const int PaymentProofFieldNumber = 20;
        /// <summary>
        /// Byte fields start as ByteString.Empty rather than null. ByteString is immutable, so
        /// copies and merges can share one instance.
        /// </summary>
        private Google.Protobuf.ByteString paymentProof_ = Google.Protobuf.ByteString.Empty;

        public const int AdminpaymentStatusFieldNumber = 21;
        private AdminpaymentStatusModel adminpaymentStatus_ = AdminpaymentStatusModel.NillAdminpaymentStatusModel;

        public const int AccountYearFieldNumber = 22;
        /// <summary>
        /// Plain int32 encoded as a varint. A negative value is sign-extended and takes ten bytes
        /// on the wire, which ComputeInt32Size accounts for.
        /// </summary>
        private int accountYear_;

        public const int AccountMonthFieldNumber = 23;
        private int accountMonth_;

        public const int DueDateFieldNumber = 24;
        private long dueDate_;

        public const int IsReadFieldNumber = 25;
        private bool isRead_;

        public const int PaymentConfirmationSendFieldNumber = 26;
        private bool paymentConfirmationSend_;

        public const int AccrossAllUnitsFieldNumber = 27;
        private bool accrossAllUnits_;

        public const int OverwriteExistingFieldNumber = 28;
        private bool overwriteExisting_;

        public const int IsOkFieldNumber = 29;
        private bool isOk_;

        public const int ReceiptFieldNumber = 30;
        private Google.Protobuf.ByteString receipt_ = Google.Protobuf.ByteString.Empty;

        /// <summary>
        /// Shared parser whose factory builds an empty AccountsRequest for each parse and then
        /// fills it through the merge path.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<AccountsRequest> Parser { get { return _parser; } }

        /// <summary>
        /// Returns the entry at index 1 of the message types in AccountsReflection's descriptor.
        /// The index follows declaration order there, so it has to match this type's position.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return AccountsReflection.Descriptor.MessageTypes[1]; }
        }

        /// <summary>
        /// The explicit interface member routes to the static Descriptor, so both lookups return
        /// the same object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every field at its initializer: empty strings and bytes, zero numbers, false
        /// flags, the default enum members, null User, Error and Description, and an empty
        /// UsersList.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccountsRequest()
        {
        }

        /// <summary>
        /// Deep copy. Nested messages and the user list are cloned, so later changes to the copy do
        /// not reach the source. Strings and ByteStrings are shared because neither can change in
        /// place.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccountsRequest(AccountsRequest other) : this()
        {
            accountsId_ = other.accountsId_;
            // Null is copied as null, so an absent User stays absent instead of becoming an empty
            // message, which would be written as a present field.
            user_ = other.user_ != null ? other.user_.Clone() : null;
            feeTitle_ = other.feeTitle_;
            fees_ = other.fees_;
            // Goes through the property, whose setter accepts null, so an absent Description stays
            // null in the copy.
            Description = other.Description;
            paymentStatus_ = other.paymentStatus_;
            dateCreated_ = other.dateCreated_;
            dateModified_ = other.dateModified_;
            error_ = other.error_ != null ? other.error_.Clone() : null;
            residenceId_ = other.residenceId_;
            createdByUserId_ = other.createdByUserId_;
            // RepeatedField.Clone deep-clones each UserRequest element, so the copy's users are
            // independent objects.
            usersList_ = other.usersList_.Clone();
            paymentFor_ = other.paymentFor_;
            unitId_ = other.unitId_;
            repeat_ = other.repeat_;
            sendDate_ = other.sendDate_;
            isClose_ = other.isClose_;
            verifiedByAdmin_ = other.verifiedByAdmin_;
            paymentBy_ = other.paymentBy_;
            paymentProof_ = other.paymentProof_;
            adminpaymentStatus_ = other.adminpaymentStatus_;
            accountYear_ = other.accountYear_;
            accountMonth_ = other.accountMonth_;
            dueDate_ = other.dueDate_;
            isRead_ = other.isRead_;
            paymentConfirmationSend_ = other.paymentConfirmationSend_;
            accrossAllUnits_ = other.accrossAllUnits_;
            overwriteExisting_ = other.overwriteExisting_;
            isOk_ = other.isOk_;
            receipt_ = other.receipt_;
            // Copies the preserved unknown tags, so the clone writes the same bytes as the source.
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Uses the copy constructor, so callers can change the result without affecting this
        /// message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AccountsRequest Clone()
        {
            return new AccountsRequest(this);
        }

        /// <summary>
        /// The setter throws ArgumentNullException on null through CheckNotNull. This keeps the
        /// field non-null, which the Length checks in the writer, size, merge and hash code rely
        /// on. The other string and ByteString setters below follow the same rule.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string AccountsId
        {
            get { return accountsId_; }
            set
            {
                accountsId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Accepts null, which removes the nested message. The write, size, merge and hash paths
        /// test user_ against null rather than reading through it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserRequest User
        {
            get { return user_; }
            set
            {
                user_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FeeTitle
        {
            get { return feeTitle_; }
            set
            {
                feeTitle_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double Fees
        {
            get { return fees_; }
            set
            {
                fees_ = value;
            }
        }

        /// <summary>
        /// No null check here: null is the absent state of this wrapper field, and assigning ""
        /// makes it present and empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Description
        {
            get { return description_; }
            set
            {
                description_ = value;
            }
        }

        /// <summary>
        /// Any integer cast to PaymentStatusModel is accepted. The parser stores numbers with no
        /// named member the same way.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PaymentStatusModel PaymentStatus
        {
            get { return paymentStatus_; }
            set
            {
                paymentStatus_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateCreated
        {
            get { return dateCreated_; }
            set
            {
                dateCreated_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DateModified
        {
            get { return dateModified_; }
            set
            {
                dateModified_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Same null-means-absent rule as User. Setting an empty ErrorModel makes the field
        /// present, and it is then written as tag 74 with zero length.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ErrorModel Error
        {
            get { return error_; }
            set
            {
                error_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ResidenceId
        {
            get { return residenceId_; }
            set
            {
                residenceId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string CreatedByUserId
        {
            get { return createdByUserId_; }
            set
            {
                createdByUserId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Read-only reference to the single list instance. Callers add or remove UserRequest
        /// entries on it directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<UserRequest> UsersList
        {
            get { return usersList_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public BillModel PaymentFor
        {
            get { return paymentFor_; }
            set
            {
                paymentFor_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UnitId
        {
            get { return unitId_; }
            set
            {
                unitId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Repeat
        {
            get { return repeat_; }
            set
            {
                repeat_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SendDate
        {
            get { return sendDate_; }
            set
            {
                sendDate_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsClose
        {
            get { return isClose_; }
            set
            {
                isClose_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool VerifiedByAdmin
        {
            get { return verifiedByAdmin_; }
            set
            {
                verifiedByAdmin_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PaymentByModel PaymentBy
        {
            get { return paymentBy_; }
            set
            {
                paymentBy_ = value;
            }
        }

        /// <summary>
        /// Setter rejects null. Assigning ByteString.Empty clears the field and also stops it from
        /// being written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.ByteString PaymentProof
        {
            get { return paymentProof_; }
            set
            {
                paymentProof_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AdminpaymentStatusModel AdminpaymentStatus
        {
            get { return adminpaymentStatus_; }
            set
            {
                adminpaymentStatus_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int AccountYear
        {
            get { return accountYear_; }
            set
            {
                accountYear_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int AccountMonth
        {
            get { return accountMonth_; }
            set
            {
                accountMonth_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long DueDate
        {
            get { return dueDate_; }
            set
            {
                dueDate_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsRead
        {
            get { return isRead_; }
            set
            {
                isRead_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool PaymentConfirmationSend
        {
            get { return paymentConfirmationSend_; }
            set
            {
                paymentConfirmationSend_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool AccrossAllUnits
        {
            get { return accrossAllUnits_; }
            set
            {
                accrossAllUnits_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool OverwriteExisting
        {
            get { return overwriteExisting_; }
            set
            {
                overwriteExisting_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsOk
        {
            get { return isOk_; }
            set
            {
                isOk_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.ByteString Receipt
        {
            get { return receipt_; }
            set
            {
                receipt_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Casts with `as`, so an argument of any other type becomes null and compares unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as AccountsRequest);
        }

        /// <summary>
        /// Compares every field plus the unknown fields and stops at the first difference. Nested
        /// messages and the user list compare by value, not by reference.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AccountsRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // String != uses value equality. These strings are never null, except Description.
            if (AccountsId != other.AccountsId) return false;
            if (!object.Equals(User, other.User)) return false;
            if (FeeTitle != other.FeeTitle) return false;
            // Fees compares by bit pattern. Two NaNs with the same bits are equal, while 0.0 and
            // -0.0 differ even though == would call them equal.
            if (!Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Fees, other.Fees)) return false;
            // An absent (null) Description is unequal to a present empty one, matching the
            // presence rule of the wrapper field.
            if (Description != other.Description) return false;
            if (PaymentStatus != other.PaymentStatus) return false;
            if (DateCreated != other.DateCreated) return false;
            if (DateModified != other.DateModified) return false;
            if (!object.Equals(Error, other.Error)) return false;
            if (ResidenceId != other.ResidenceId) return false;
            if (CreatedByUserId != other.CreatedByUserId) return false;
            if (!usersList_.Equals(other.usersList_)) return false;
            if (PaymentFor != other.PaymentFor) return false;
            if (UnitId != other.UnitId) return false;
            if (Repeat != other.Repeat) return false;
            if (SendDate != other.SendDate) return false;
            if (IsClose != other.IsClose) return false;
            if (VerifiedByAdmin != other.VerifiedByAdmin) return false;
            if (PaymentBy != other.PaymentBy) return false;
            // ByteString's != compares contents, so two proofs holding the same bytes count as
            // equal.
            if (PaymentProof != other.PaymentProof) return false;
            if (AdminpaymentStatus != other.AdminpaymentStatus) return false;
            if (AccountYear != other.AccountYear) return false;
            if (AccountMonth != other.AccountMonth) return false;
            if (DueDate != other.DueDate) return false;
            if (IsRead != other.IsRead) return false;
            if (PaymentConfirmationSend != other.PaymentConfirmationSend) return false;
            if (AccrossAllUnits != other.AccrossAllUnits) return false;
            if (OverwriteExisting != other.OverwriteExisting) return false;
            if (IsOk != other.IsOk) return false;
            if (Receipt != other.Receipt) return false;
            // The static object.Equals treats two null sets as equal, so messages that never saw
            // unknown tags match.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts from 1 and XORs in the hash of each field that holds a non-default value,
        /// skipping the same defaults the writer skips. Messages that Equals calls equal hold equal
        /// values, so they reach the same hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (AccountsId.Length != 0) hash ^= AccountsId.GetHashCode();
            if (user_ != null) hash ^= User.GetHashCode();
            if (FeeTitle.Length != 0) hash ^= FeeTitle.GetHashCode();
            // Uses the bitwise comparer's hash to stay consistent with the bitwise comparison in
            // Equals.
            if (Fees != 0D) hash ^= Google.Protobuf.Collections.ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Fees);
            // Tested against null rather than Length, because an empty Description is present and
            // differs from an absent one.
            if (description_ != null) hash ^= Description.GetHashCode();
            if (PaymentStatus != PaymentStatusModel.Nill) hash ^= PaymentStatus.GetHashCode();
            if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
            if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (ResidenceId.Length != 0) hash ^= ResidenceId.GetHashCode();
            if (CreatedByUserId.Length != 0) hash ^= CreatedByUserId.GetHashCode();
            // The list is hashed unconditionally. Any two empty lists hash alike, so this keeps
            // agreement with Equals.
            hash ^= usersList_.GetHashCode();
            if (PaymentFor != BillModel.BillNill) hash ^= PaymentFor.GetHashCode();
            if (UnitId.Length != 0) hash ^= UnitId.GetHashCode();
            if (Repeat.Length != 0) hash ^= Repeat.GetHashCode();
            if (SendDate.Length != 0) hash ^= SendDate.GetHashCode();
            // With XOR, one field's contribution can cancel another's. The hash only has to agree
            // for equal messages, not differ for unequal ones.
            if (IsClose != false) hash ^= IsClose.GetHashCode();
            if (VerifiedByAdmin != false) hash ^= VerifiedByAdmin.GetHashCode();
            if (PaymentBy != PaymentByModel.NillPaymentBy) hash ^= PaymentBy.GetHashCode();
            // ByteString hashes by content, matching the content comparison in Equals.
            if (PaymentProof.Length != 0) hash ^= PaymentProof.GetHashCode();
            if (AdminpaymentStatus != AdminpaymentStatusModel.NillAdminpaymentStatusModel) hash ^= AdminpaymentStatus.GetHashCode();
            if (AccountYear != 0) hash ^= AccountYear.GetHashCode();
            if (AccountMonth != 0) hash ^= AccountMonth.GetHashCode();
            if (DueDate != 0L) hash ^= DueDate.GetHashCode();
            if (IsRead != false) hash ^= IsRead.GetHashCode();
            if (PaymentConfirmationSend != false) hash ^= PaymentConfirmationSend.GetHashCode();
            if (AccrossAllUnits != false) hash ^= AccrossAllUnits.GetHashCode();
            if (OverwriteExisting != false) hash ^= OverwriteExisting.GetHashCode();
            if (IsOk != false) hash ^= IsOk.GetHashCode();
            if (Receipt.Length != 0) hash ^= Receipt.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            // Returns JSON text meant for logs and debugging.
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Hands the stream to the runtime, which calls InternalWriteTo with a WriteContext.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Emits fields in ascending field number, skipping default values, then appends the
        /// preserved unknown tags. Each WriteRawTag argument list is the varint-encoded tag. Fields
        /// 1 to 15 fit in one byte, while field 16 and up need two bytes because the tag value
        /// reaches 128.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (AccountsId.Length != 0)
            {
                // 10 = field 1 << 3 | wire type 2 (length-delimited), followed by the UTF-8 length
                // and bytes.
                output.WriteRawTag(10);
                output.WriteString(AccountsId);
            }
            // Written as tag 18 followed by the nested message's length and bytes. A non-null but
            // empty User still writes the tag and a zero length, so it stays present after a round
            // trip.
            if (user_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(User);
            }
            if (FeeTitle.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(FeeTitle);
            }
            if (Fees != 0D)
            {
                // 33 = 4 << 3 | 1. A Fees of -0.0 compares equal to 0D, so it is not written and
                // parses back as 0.0.
                output.WriteRawTag(33);
                output.WriteDouble(Fees);
            }
            if (description_ != null)
            {
                // The codec writes tag 42 and wraps the string in a nested message. An empty but
                // present Description therefore still produces bytes, unlike the plain string
                // fields.
                _single_description_codec.WriteTagAndValue(ref output, Description);
            }
            if (PaymentStatus != PaymentStatusModel.Nill)
            {
                output.WriteRawTag(48);
                // The enum is written as its integer value in a varint after tag 48 = 6 << 3 | 0.
                output.WriteEnum((int)PaymentStatus);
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
            if (ResidenceId.Length != 0)
            {
                output.WriteRawTag(82);
                output.WriteString(ResidenceId);
            }
            if (CreatedByUserId.Length != 0)
            {
                output.WriteRawTag(90);
                output.WriteString(CreatedByUserId);
            }
            // Writes one tag-98 entry per element, each a length-prefixed UserRequest. An empty
            // list writes nothing.
            usersList_.WriteTo(ref output, _repeated_usersList_codec);
            if (PaymentFor != BillModel.BillNill)
            {
                output.WriteRawTag(104);
                output.WriteEnum((int)PaymentFor);
            }
            if (UnitId.Length != 0)
            {
                output.WriteRawTag(114);
                output.WriteString(UnitId);
            }
            if (Repeat.Length != 0)
            {
                output.WriteRawTag(122);
                output.WriteString(Repeat);
            }
            if (SendDate.Length != 0)
            {
                // Field 16 gives tag 16 << 3 | 2 = 130, which as a varint is two bytes. The first
                // is the low seven bits (2) with the continuation bit set, 0x82 = 130, and the
                // second is 130 >> 7 = 1.
                output.WriteRawTag(130, 1);
                output.WriteString(SendDate);
            }
            if (IsClose != false)
            {
                // 136 = 17 << 3 | 0. Booleans are written only when true, as a single byte.
                output.WriteRawTag(136, 1);
                output.WriteBool(IsClose);
            }
            if (VerifiedByAdmin != false)
            {
                output.WriteRawTag(144, 1);
                output.WriteBool(VerifiedByAdmin);
            }
            if (PaymentBy != PaymentByModel.NillPaymentBy)
            {
                output.WriteRawTag(152, 1);
                output.WriteEnum((int)PaymentBy);
            }
            if (PaymentProof.Length != 0)
            {
                output.WriteRawTag(162, 1);
                output.WriteBytes(PaymentProof);
            }
            if (AdminpaymentStatus != AdminpaymentStatusModel.NillAdminpaymentStatusModel)
            {
                output.WriteRawTag(168, 1);
                output.WriteEnum((int)AdminpaymentStatus);
            }
            if (AccountYear != 0)
            {
                output.WriteRawTag(176, 1);
                // A negative AccountYear is written as a ten-byte varint because int32 values are
                // sign-extended to 64 bits.
                output.WriteInt32(AccountYear);
            }
            if (AccountMonth != 0)
            {
                output.WriteRawTag(184, 1);
                output.WriteInt32(AccountMonth);
            }
            if (DueDate != 0L)
            {
                output.WriteRawTag(192, 1);
                output.WriteInt64(DueDate);
            }
            if (IsRead != false)
            {
                output.WriteRawTag(200, 1);
                output.WriteBool(IsRead);
            }
            if (PaymentConfirmationSend != false)
            {
                output.WriteRawTag(208, 1);
                output.WriteBool(PaymentConfirmationSend);
            }
            if (AccrossAllUnits != false)
            {
                output.WriteRawTag(216, 1);
                output.WriteBool(AccrossAllUnits);
            }
            if (OverwriteExisting != false)
            {
                output.WriteRawTag(224, 1);
                output.WriteBool(OverwriteExisting);
            }
            if (IsOk != false)
            {
                output.WriteRawTag(232, 1);
                output.WriteBool(IsOk);
            }
            if (Receipt.Length != 0)
            {
                output.WriteRawTag(242, 1);
                output.WriteBytes(Receipt);
            }
            if (_unknownFields != null)
            {
                // Unknown tags always go last, after the known fields, wherever they appeared in
                // the input.
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Mirrors InternalWriteTo field by field. Each present field adds its tag length (1 byte
        /// for fields 1 to 15, 2 for 16 to 30) plus its encoded value. If the two methods
        /// disagreed, length prefixes written for this message inside enclosing messages would be
        /// wrong.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (AccountsId.Length != 0)
            {
                // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix.
                // For AccountsId = "abc", the field adds 1 + (1 + 3) = 5 bytes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(AccountsId);
            }
            if (user_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(User);
            }
            if (FeeTitle.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(FeeTitle);
            }
            if (Fees != 0D)
            {
                // One tag byte plus the fixed eight bytes of a double, so the field adds 9
                // whenever Fees is non-zero.
                size += 1 + 8;
            }
            if (description_ != null)
            {
                // The codec counts tag 42 plus the wrapper's length prefix and body. For an empty
                // Description that is 1 + 1 = 2 bytes.
                size += _single_description_codec.CalculateSizeWithTag(Description);
            }
            if (PaymentStatus != PaymentStatusModel.Nill)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)PaymentStatus);
            }
            if (DateCreated.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DateCreated);
            }
            if (DateModified.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(DateModified);
            }
            if (error_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Error);
            }
            if (ResidenceId.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(ResidenceId);
            }
            if (CreatedByUserId.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(CreatedByUserId);
            }
            // Includes a one-byte tag and a length prefix for each element. Three users of 10
            // bytes each add 3 * (1 + 1 + 10) = 36.
            size += usersList_.CalculateSize(_repeated_usersList_codec);
            if (PaymentFor != BillModel.BillNill)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)PaymentFor);
            }
            if (UnitId.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(UnitId);
            }
            if (Repeat.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Repeat);
            }
            if (SendDate.Length != 0)
            {
                // Two tag bytes because tag 130 needs a two-byte varint, matching WriteRawTag(130,
                // 1).
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(SendDate);
            }
            if (IsClose != false)
            {
                // Two tag bytes plus one byte for the true value.
                size += 2 + 1;
            }
            if (VerifiedByAdmin != false)
            {
                size += 2 + 1;
            }
            if (PaymentBy != PaymentByModel.NillPaymentBy)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)PaymentBy);
            }
            if (PaymentProof.Length != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(PaymentProof);
            }
            if (AdminpaymentStatus != AdminpaymentStatusModel.NillAdminpaymentStatusModel)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)AdminpaymentStatus);
            }
            if (AccountYear != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AccountYear);
            }
            if (AccountMonth != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(AccountMonth);
            }
            if (DueDate != 0L)
            {
                // ComputeInt64Size gives 1 byte for 0 to 127 and up to 10 for larger or negative
                // values. For example, 1000 takes two bytes, so the field adds 4.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(DueDate);
            }
            if (IsRead != false)
            {
                size += 2 + 1;
            }
            if (PaymentConfirmationSend != false)
            {
                size += 2 + 1;
            }
            if (AccrossAllUnits != false)
            {
                size += 2 + 1;
            }
            if (OverwriteExisting != false)
            {
                size += 2 + 1;
            }
            if (IsOk != false)
            {
                size += 2 + 1;
            }
            if (Receipt.Length != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(Receipt);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Overlays other onto this message. Scalar, string and byte fields are copied only when
        /// other holds a non-default value, so a merge can set fields but never reset them to
        /// defaults. Nested messages merge recursively, and the user list is appended to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AccountsRequest other)
        {
            // A null source is ignored rather than rejected.
            if (other == null)
            {
                return;
            }
            if (other.AccountsId.Length != 0)
            {
                AccountsId = other.AccountsId;
            }
            if (other.user_ != null)
            {
                // When this message has no User, an empty one is created and then filled. When it
                // already has one, other's non-default fields are merged into it instead of
                // replacing it.
                if (user_ == null)
                {
                    User = new UserRequest();
                }
                User.MergeFrom(other.User);
            }
            if (other.FeeTitle.Length != 0)
            {
                FeeTitle = other.FeeTitle;
            }
            if (other.Fees != 0D)
            {
                Fees = other.Fees;
            }
            if (other.description_ != null)
            {
                // A present Description from other wins unless it is empty and this message
                // already has one. Ours "a" with other "" keeps "a", ours null with other ""
                // becomes "", and ours "a" with other "b" becomes "b".
                if (description_ == null || other.Description != "")
                {
                    Description = other.Description;
                }
            }
            if (other.PaymentStatus != PaymentStatusModel.Nill)
            {
                PaymentStatus = other.PaymentStatus;
            }
            if (other.DateCreated.Length != 0)
            {
                DateCreated = other.DateCreated;
            }
            if (other.DateModified.Length != 0)
            {
                DateModified = other.DateModified;
            }
            if (other.error_ != null)
            {
                if (error_ == null)
                {
                    Error = new ErrorModel();
                }
                Error.MergeFrom(other.Error);
            }
            if (other.ResidenceId.Length != 0)
            {
                ResidenceId = other.ResidenceId;
            }
            if (other.CreatedByUserId.Length != 0)
            {
                CreatedByUserId = other.CreatedByUserId;
            }
            // Appends other's entries after the existing ones. Duplicates are not removed.
            usersList_.Add(other.usersList_);
            if (other.PaymentFor != BillModel.BillNill)
            {
                PaymentFor = other.PaymentFor;
            }
            if (other.UnitId.Length != 0)
            {
                UnitId = other.UnitId;
            }
            if (other.Repeat.Length != 0)
            {
                Repeat = other.Repeat;
            }
            if (other.SendDate.Length != 0)
            {
                SendDate = other.SendDate;
            }
            // A false IsClose in other cannot reset a true value here, because false is the
            // default and is skipped. The same holds for every boolean below.
            if (other.IsClose != false)
            {
                IsClose = other.IsClose;
            }
            if (other.VerifiedByAdmin != false)
            {
                VerifiedByAdmin = other.VerifiedByAdmin;
            }
            if (other.PaymentBy != PaymentByModel.NillPaymentBy)
            {
                PaymentBy = other.PaymentBy;
            }
            if (other.PaymentProof.Length != 0)
            {
                PaymentProof = other.PaymentProof;
            }
            if (other.AdminpaymentStatus != AdminpaymentStatusModel.NillAdminpaymentStatusModel)
            {
                AdminpaymentStatus = other.AdminpaymentStatus;
            }
            if (other.AccountYear != 0)
            {
                AccountYear = other.AccountYear;
            }
            if (other.AccountMonth != 0)
            {
                AccountMonth = other.AccountMonth;
            }
            if (other.DueDate != 0L)
            {
                DueDate = other.DueDate;
            }
            if (other.IsRead != false)
            {
                IsRead = other.IsRead;
            }
            if (other.PaymentConfirmationSend != false)
            {
                PaymentConfirmationSend = other.PaymentConfirmationSend;
            }
            if (other.AccrossAllUnits != false)
            {
                AccrossAllUnits = other.AccrossAllUnits;
            }
            if (other.OverwriteExisting != false)
            {
                OverwriteExisting = other.OverwriteExisting;
            }
            if (other.IsOk != false)
            {
                IsOk = other.IsOk;
            }
            if (other.Receipt.Length != 0)
            {
                Receipt = other.Receipt;
            }
            // Combines both unknown sets, so tags preserved on either side are written out later.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Hands the stream to the runtime, which calls InternalMergeFrom. Existing values are kept
        /// unless the input overrides them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Merges wire data into the current field values. For a singular field seen twice, the
        /// later value wins, except User and Error, which merge into the existing nested message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            // Loops until ReadTag returns 0 at the end of input and dispatches on the full tag
            // value, so the wire type is part of the match. A field arriving with a different wire
            // type than expected falls to default and is stored as unknown.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Keeps the raw bytes of any tag not listed below, creating the set on
                        // first use.
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            AccountsId = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            // Reads into an existing User instead of replacing it, so two tag-18
                            // entries merge, matching protobuf merge rules.
                            if (user_ == null)
                            {
                                User = new UserRequest();
                            }
                            input.ReadMessage(User);
                            break;
                        }
                    case 26:
                        {
                            FeeTitle = input.ReadString();
                            break;
                        }
                    case 33:
                        {
                            // Tag 33 means field 4 with wire type 1. A Fees value sent with any
                            // other wire type would not match and would land in the unknown
                            // fields.
                            Fees = input.ReadDouble();
                            break;
                        }
                    case 42:
                        {
                            // Reads the wrapper message and unwraps the string inside. An empty
                            // wrapper yields "".
                            string value = _single_description_codec.Read(ref input);
                            // Same rule as MergeFrom: an empty incoming value overwrites only an
                            // absent Description.
                            if (description_ == null || value != "")
                            {
                                Description = value;
                            }
                            break;
                        }
                    case 48:
                        {
                            // The integer is cast without a range check, so a number with no named
                            // member is kept as that number and written back unchanged.
                            PaymentStatus = (PaymentStatusModel)input.ReadEnum();
                            break;
                        }
                    case 58:
                        {
                            DateCreated = input.ReadString();
                            break;
                        }
                    case 66:
                        {
                            DateModified = input.ReadString();
                            break;
                        }
                    case 74:
                        {
                            if (error_ == null)
                            {
                                Error = new ErrorModel();
                            }
                            // Same merge-into-existing behaviour as User, for tag 74 = 9 << 3 | 2.
                            input.ReadMessage(Error);
                            break;
                        }
                    case 82:
                        {
                            ResidenceId = input.ReadString();
                            break;
                        }
                    case 90:
                        {
                            CreatedByUserId = input.ReadString();
                            break;
                        }
                    case 98:
                        {
                            // Adds one UserRequest per tag-98 entry. Entries for this field may be
                            // spread through the input, and all are kept in arrival order.
                            usersList_.AddEntriesFrom(ref input, _repeated_usersList_codec);
                            break;
                        }
                    case 104:
                        {
                            PaymentFor = (BillModel)input.ReadEnum();
                            break;
                        }
                    case 114:
                        {
                            UnitId = input.ReadString();
                            break;
                        }
                    case 122:
                        {
                            Repeat = input.ReadString();
                            break;
                        }
                    // ReadTag returns the decoded tag, so the two bytes 130, 1 written for
                    // SendDate arrive here as the single value 130.
                    case 130:
                        {
                            SendDate = input.ReadString();
                            break;
                        }
                    case 136:
                        {
                            IsClose = input.ReadBool();
                            break;
                        }
                    case 144:
                        {
                            VerifiedByAdmin = input.ReadBool();
                            break;
                        }
                    case 152:
                        {
                            PaymentBy = (PaymentByModel)input.ReadEnum();
                            break;
                        }
                    case 162:
                        {
                            PaymentProof = input.ReadBytes();
                            break;
                        }
                    case 168:
                        {
                            AdminpaymentStatus = (AdminpaymentStatusModel)input.ReadEnum();
                            break;
                        }
                    case 176:
                        {
                            AccountYear = input.ReadInt32();
                            break;
                        }
                    case 184:
                        {
                            AccountMonth = input.ReadInt32();
                            break;
                        }
                    case 192:
                        {
                            // Reads a 64-bit varint, matching tag 192 = 24 << 3 | 0.
                            DueDate = input.ReadInt64();
                            break;
                        }
                    case 200:
                        {
                            IsRead = input.ReadBool();
                            break;
                        }
                    case 208:
                        {
                            PaymentConfirmationSend = input.ReadBool();
                            break;
                        }
                    case 216:
                        {
                            AccrossAllUnits = input.ReadBool();
                            break;
                        }
                    case 224:
                        {
                            OverwriteExisting = input.ReadBool();
                            break;
                        }
                    case 232:
                        {
                            IsOk = input.ReadBool();
                            break;
                        }
                    case 242:
                        {
                            Receipt = input.ReadBytes();
                            break;
                        }
                }
            }
        }

        #region Static and Private Methods

        /// <summary>
        /// Factory used by Parser. Each parse starts from a fresh empty instance.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<AccountsRequest> _parser = new Google.Protobuf.MessageParser<AccountsRequest>(() => new AccountsRequest());
        /// <summary>
        /// Codec for field 5 with tag 42 = 5 &lt;&lt; 3 | 2. ForClassWrapper carries the string
        /// inside a wrapper message, which is what lets Description tell null from empty.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _single_description_codec = Google.Protobuf.FieldCodec.ForClassWrapper<string>(42);

        /// <summary>
        /// Codec for the field-12 entries, tag 98 = 12 &lt;&lt; 3 | 2, which parses each element
        /// with UserRequest.Parser.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<UserRequest> _repeated_usersList_codec
            = Google.Protobuf.FieldCodec.ForMessage(98, UserRequest.Parser);

        #endregion
    }
}
