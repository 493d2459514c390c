/*
 * Defines four protocol buffer messages, each carrying one or two string identifiers, that are
 * parsed from and written to the protobuf wire format. Each class keeps its fields as non-null
 * strings defaulting to empty, plus a lazily created set of unknown fields that preserves tags it
 * does not recognise. Writing goes from WriteTo into the explicit InternalWriteTo, and reading
 * goes from MergeFrom(CodedInputStream) or the static Parser into InternalMergeFrom. CalculateSize
 * must agree byte for byte with what InternalWriteTo emits. Empty strings count as absent: they
 * are skipped on write and ignored in merges and hashing.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Message holding a single BuildingId, stored as field 1, a length-delimited string.
    /// </summary>
    public sealed class UnitListLookupModel : IMessage<UnitListLookupModel>, IEquatable<UnitListLookupModel>, IDeepCloneable<UnitListLookupModel>, IBufferMessage
    {
        public const int BuildingIdFieldNumber = 1;

        /// <summary>
        /// Shared parser whose factory yields a fresh empty instance for every parse, so parsed
        /// messages never share field state.
        /// </summary>
        private static readonly MessageParser<UnitListLookupModel> _parser = new MessageParser<UnitListLookupModel>(() => new UnitListLookupModel());
        /// <summary>
        /// Stays null until an unrecognised tag is read or merged in, and every member below checks
        /// for null before using it.
        /// </summary>
        private UnknownFieldSet? _unknownFields;
        /// <summary>
        /// Never null, because it starts empty and the setter rejects null, so the Length checks
        /// elsewhere need no null guard.
        /// </summary>
        private string buildingId_ = "";

        public static MessageParser<UnitListLookupModel> Parser => _parser;

        /// <summary>
        /// Picks this message's descriptor by position from the message types of UnitReflection;
        /// the sibling classes use positions 3, 4 and 5.
        /// </summary>
        public static MessageDescriptor Descriptor => UnitReflection.Descriptor.MessageTypes[2];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public UnitListLookupModel()
        {
        }

        /// <summary>
        /// Strings are immutable, so copying the reference is enough. The unknown field set is
        /// cloned so that changes to the copy's unknown fields do not reach the original.
        /// </summary>
        public UnitListLookupModel(UnitListLookupModel other) : this()
        {
            buildingId_ = other.buildingId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public UnitListLookupModel Clone() => new UnitListLookupModel(this);

        public string BuildingId
        {
            get => buildingId_;
            // Throws ArgumentNullException for null; assigning an empty string is how the field is
            // marked unset.
            set => buildingId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as UnitListLookupModel);

        /// <summary>
        /// Field values compare ordinally through string inequality. Unknown fields go through
        /// static object.Equals, so two messages with null sets are equal, while a null set against
        /// a present one is not.
        /// </summary>
        public bool Equals(UnitListLookupModel? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (BuildingId != other.BuildingId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in each non-empty part. An empty BuildingId adds nothing, which
        /// stays consistent with Equals because all empty values are equal. For example, any
        /// message with BuildingId "A" and no unknown fields hashes to 1 ^ "A".GetHashCode().
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (BuildingId.Length != 0) hash ^= BuildingId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Renders the message as JSON for logging and debugging, not as wire data.
        /// </summary>
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // The default empty value is omitted entirely, so an empty message serialises to zero
            // bytes.
            if (BuildingId.Length != 0)
            {
                // 10 is the tag for field 1 with wire type 2 (length-delimited): (1 << 3) | 2.
                output.WriteRawTag(10);
                output.WriteString(BuildingId);
            }
            // Unknown fields are written after the known ones, so tags that were read but not
            // understood survive a parse and re-serialise round trip.
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // One byte for tag 10 plus the length prefix and UTF-8 bytes; BuildingId "B12" costs 1
            // + 1 + 3 = 5 bytes.
            if (BuildingId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(BuildingId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(UnitListLookupModel other)
        {
            // A null source is a no-op rather than an error.
            if (other == null) return;
            // An empty source value never overwrites, so a merge cannot clear a field that is
            // already set here.
            if (other.BuildingId.Length != 0) BuildingId = other.BuildingId;
            // Unknown fields from both messages are combined rather than replaced.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Adds to the current contents instead of resetting them; use Parser when a fresh message
        /// is needed.
        /// </summary>
        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                // A repeated tag 10 simply overwrites, so the last occurrence on the wire wins.
                // Any other tag, including field 1 sent with a different wire type, is kept as an
                // unknown field instead of failing.
                if (tag == 10)
                    BuildingId = input.ReadString();
                else
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }

    /// <summary>
    /// Same shape as UnitListLookupModel, but carrying ResidentId in field 1; its encoding, merge
    /// and equality rules are identical.
    /// </summary>
    public sealed class ResidentUnitListLookupModel : IMessage<ResidentUnitListLookupModel>, IEquatable<ResidentUnitListLookupModel>, IDeepCloneable<ResidentUnitListLookupModel>, IBufferMessage
    {
        public const int ResidentIdFieldNumber = 1;

        private static readonly MessageParser<ResidentUnitListLookupModel> _parser = new MessageParser<ResidentUnitListLookupModel>(() => new ResidentUnitListLookupModel());
        private UnknownFieldSet? _unknownFields;
        private string residentId_ = "";

        public static MessageParser<ResidentUnitListLookupModel> Parser => _parser;

        /// <summary>
        /// Descriptor taken from position 3 of UnitReflection's message types.
        /// </summary>
        public static MessageDescriptor Descriptor => UnitReflection.Descriptor.MessageTypes[3];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ResidentUnitListLookupModel()
        {
        }

        public ResidentUnitListLookupModel(ResidentUnitListLookupModel other) : this()
        {
            residentId_ = other.residentId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ResidentUnitListLookupModel Clone() => new ResidentUnitListLookupModel(this);

        public string ResidentId
        {
            get => residentId_;
            set => residentId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as ResidentUnitListLookupModel);

        public bool Equals(ResidentUnitListLookupModel? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (ResidentId != other.ResidentId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // With the seed of 1, a message whose fields are all empty hashes to 1 rather than 0,
            // and ResidentId "X" alone gives 1 ^ "X".GetHashCode().
            if (ResidentId.Length != 0) hash ^= ResidentId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (ResidentId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ResidentId);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ResidentId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(ResidentId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ResidentUnitListLookupModel other)
        {
            if (other == null) return;
            // Only a non-empty ResidentId replaces the current value.
            if (other.ResidentId.Length != 0) ResidentId = other.ResidentId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 10)
                    ResidentId = input.ReadString();
                else
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }

    /// <summary>
    /// Two-field message pairing ResidentId (field 1) with UserId (field 2); each field is written,
    /// merged and compared on its own.
    /// </summary>
    public sealed class ResidentUnitListOwnerLookupModel : IMessage<ResidentUnitListOwnerLookupModel>, IEquatable<ResidentUnitListOwnerLookupModel>, IDeepCloneable<ResidentUnitListOwnerLookupModel>, IBufferMessage
    {
        public const int ResidentIdFieldNumber = 1;
        public const int UserIdFieldNumber = 2;

        private static readonly MessageParser<ResidentUnitListOwnerLookupModel> _parser = new MessageParser<ResidentUnitListOwnerLookupModel>(() => new ResidentUnitListOwnerLookupModel());
        private UnknownFieldSet? _unknownFields;
        private string residentId_ = "";
        private string userId_ = "";

        public static MessageParser<ResidentUnitListOwnerLookupModel> Parser => _parser;

        public static MessageDescriptor Descriptor => UnitReflection.Descriptor.MessageTypes[4];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ResidentUnitListOwnerLookupModel()
        {
        }

        /// <summary>
        /// Copies both identifiers and deep-clones the unknown fields. A field added to this class
        /// must also be copied, compared, hashed, sized, written and parsed in the members below.
        /// </summary>
        public ResidentUnitListOwnerLookupModel(ResidentUnitListOwnerLookupModel other) : this()
        {
            residentId_ = other.residentId_;
            userId_ = other.userId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ResidentUnitListOwnerLookupModel Clone() => new ResidentUnitListOwnerLookupModel(this);

        public string ResidentId
        {
            get => residentId_;
            set => residentId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public string UserId
        {
            get => userId_;
            set => userId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as ResidentUnitListOwnerLookupModel);

        public bool Equals(ResidentUnitListOwnerLookupModel? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            // Fields are checked in order and the first mismatch returns false; unknown fields are
            // compared last.
            if (ResidentId != other.ResidentId) return false;
            if (UserId != other.UserId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (ResidentId.Length != 0) hash ^= ResidentId.GetHashCode();
            // XOR does not depend on order, so swapping the same two values between ResidentId and
            // UserId gives the same hash, while Equals still tells the two messages apart.
            if (UserId.Length != 0) hash ^= UserId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Fields are written in ascending field-number order, ResidentId before UserId.
            if (ResidentId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ResidentId);
            }
            if (UserId.Length != 0)
            {
                // 18 is (2 << 3) | 2: field 2, length-delimited.
                output.WriteRawTag(18);
                output.WriteString(UserId);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ResidentId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(ResidentId);
            // Each present field costs one tag byte plus its string size; ResidentId "R1" and
            // UserId "U7" give (1 + 1 + 2) + (1 + 1 + 2) = 8 bytes.
            if (UserId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(UserId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ResidentUnitListOwnerLookupModel other)
        {
            if (other == null) return;
            if (other.ResidentId.Length != 0) ResidentId = other.ResidentId;
            // Each field merges independently, so a source with only UserId set leaves this
            // ResidentId untouched.
            if (other.UserId.Length != 0) UserId = other.UserId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // Fields may arrive in any order. Each known tag overwrites its field, and any
                // other tag is preserved as unknown.
                switch (tag)
                {
                    case 10:
                        ResidentId = input.ReadString();
                        break;
                    case 18:
                        UserId = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Single-field message carrying UnitDocId in field 1, encoded the same way as the other
    /// one-string messages here.
    /// </summary>
    public sealed class UnitDocLookUpModel : IMessage<UnitDocLookUpModel>, IEquatable<UnitDocLookUpModel>, IDeepCloneable<UnitDocLookUpModel>, IBufferMessage
    {
        public const int UnitDocIdFieldNumber = 1;

        private static readonly MessageParser<UnitDocLookUpModel> _parser = new MessageParser<UnitDocLookUpModel>(() => new UnitDocLookUpModel());
        private UnknownFieldSet? _unknownFields;
        private string unitDocId_ = "";

        public static MessageParser<UnitDocLookUpModel> Parser => _parser;

        /// <summary>
        /// Descriptor taken from position 5 of UnitReflection's message types.
        /// </summary>
        public static MessageDescriptor Descriptor => UnitReflection.Descriptor.MessageTypes[5];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public UnitDocLookUpModel()
        {
        }

        public UnitDocLookUpModel(UnitDocLookUpModel other) : this()
        {
            unitDocId_ = other.unitDocId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public UnitDocLookUpModel Clone() => new UnitDocLookUpModel(this);

        public string UnitDocId
        {
            get => unitDocId_;
            set => unitDocId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object? other) => Equals(other as UnitDocLookUpModel);

        public bool Equals(UnitDocLookUpModel? other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            if (UnitDocId != other.UnitDocId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (UnitDocId.Length != 0) hash ^= UnitDocId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (UnitDocId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(UnitDocId);
            }
            _unknownFields?.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // A value longer than 127 UTF-8 bytes needs a two-byte length prefix, so a 200-byte
            // UnitDocId sizes to 1 + 2 + 200 = 203.
            if (UnitDocId.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(UnitDocId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(UnitDocLookUpModel other)
        {
            if (other == null) return;
            // An empty UnitDocId in the source leaves the current one in place.
            if (other.UnitDocId.Length != 0) UnitDocId = other.UnitDocId;
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // A malformed or truncated field makes the reader throw
            // InvalidProtocolBufferException, and any fields read before that point stay set on
            // this instance.
            while ((tag = input.ReadTag()) != 0)
            {
                if (tag == 10)
                    UnitDocId = input.ReadString();
                else
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
        }
    }
}
