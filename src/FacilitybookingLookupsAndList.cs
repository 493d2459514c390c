/*
 * Four protocol buffer messages: a lookup by booking id, a lookup by user id, a lookup by
 * residence id and status, and a reply holding bookings with an optional error. The static parser
 * creates an empty instance, and InternalMergeFrom fills it field by field from the wire.
 * InternalWriteTo and CalculateSize must agree on which fields are emitted. Fields at their
 * default (empty string, Snull, null error) are skipped when writing, hashing and merging. Unknown
 * tags are kept so they survive a parse and rewrite.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace SOLRITRA.GrpcService;

// Lookup of a booking by its id
public sealed class FacilityBookingLookupModel : IMessage<FacilityBookingLookupModel>, IEquatable<FacilityBookingLookupModel>, IDeepCloneable<FacilityBookingLookupModel>, IBufferMessage
{
    /// <summary>
    /// Field numbers are part of the wire format, and changing one breaks compatibility with peers
    /// that already use the schema.
    /// </summary>
    public const int FacilityBookingIdFieldNumber = 1;

    /// <summary>
    /// One parser is shared by all callers, and its factory supplies the blank instance that
    /// parsing fills in.
    /// </summary>
    private static readonly MessageParser<FacilityBookingLookupModel> _parser = new MessageParser<FacilityBookingLookupModel>(() => new FacilityBookingLookupModel());
    /// <summary>
    /// This stays null until an unknown tag is read or merged in, so every use either checks for
    /// null or goes through UnknownFieldSet helpers that accept null.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// The field starts as an empty string and the setter refuses null, so the Length checks below
    /// need no null test.
    /// </summary>
    private string facilityBookingId_ = "";

    public static MessageParser<FacilityBookingLookupModel> Parser => _parser;

    /// <summary>
    /// This is looked up by position in FacilitybookingReflection's message type list, so the index
    /// must keep pointing at this message's schema entry.
    /// </summary>
    public static MessageDescriptor Descriptor => FacilitybookingReflection.Descriptor.MessageTypes[2];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public FacilityBookingLookupModel()
    {
    }

    /// <summary>
    /// Strings are immutable, so copying the reference is enough. The unknown-field set is cloned
    /// so that the copy and the original do not share it.
    /// </summary>
    public FacilityBookingLookupModel(FacilityBookingLookupModel other) : this()
    {
        facilityBookingId_ = other.facilityBookingId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public FacilityBookingLookupModel Clone() => new FacilityBookingLookupModel(this);

    public string FacilityBookingId
    {
        get => facilityBookingId_;
        // A null value makes ProtoPreconditions throw. Assign an empty string to clear the id
        // instead.
        set => facilityBookingId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    public override bool Equals(object other) => Equals(other as FacilityBookingLookupModel);

    /// <summary>
    /// The id is compared by value, then the unknown fields are compared. Two messages with the
    /// same id but different unknown data are therefore not equal.
    /// </summary>
    public bool Equals(FacilityBookingLookupModel other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (FacilityBookingId != other.FacilityBookingId)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The hash starts at 1 and XORs in each non-default field, in step with Equals. An empty id
    /// adds nothing, so a blank message hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (FacilityBookingId.Length != 0)
            hash ^= FacilityBookingId.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (FacilityBookingId.Length != 0)
        {
            // Tag 10 is field 1 with the length-delimited wire type, (1 << 3) | 2, and it must
            // match case 10 in InternalMergeFrom.
            output.WriteRawTag(10);
            output.WriteString(FacilityBookingId);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // The size is one tag byte plus the length prefix and the UTF-8 bytes. For the id "abc"
        // that is 1 + 1 + 3 = 5 bytes, exactly what InternalWriteTo emits.
        if (FacilityBookingId.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(FacilityBookingId);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(FacilityBookingLookupModel other)
    {
        if (other == null)
            return;
        // An empty id in other does not clear this one, because only non-empty values overwrite.
        if (other.FacilityBookingId.Length != 0)
            FacilityBookingId = other.FacilityBookingId;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        // ReadTag returns 0 at the end of input, which ends the loop. If the same tag appears
        // again it overwrites the field, so the last value wins.
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 10:
                    FacilityBookingId = input.ReadString();
                    break;
                default:
                    // Any other tag is stored rather than dropped, and InternalWriteTo writes it
                    // back out unchanged.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

// Lookup of bookings by user id
public sealed class UserFacilityBookingLookupModel : IMessage<UserFacilityBookingLookupModel>, IEquatable<UserFacilityBookingLookupModel>, IDeepCloneable<UserFacilityBookingLookupModel>, IBufferMessage
{
    /// <summary>
    /// The user id is field 1 and is written and read under tag 10, the same as the booking-id
    /// lookup.
    /// </summary>
    public const int UserIdFieldNumber = 1;

    private static readonly MessageParser<UserFacilityBookingLookupModel> _parser = new MessageParser<UserFacilityBookingLookupModel>(() => new UserFacilityBookingLookupModel());
    private UnknownFieldSet _unknownFields;
    private string userId_ = "";

    public static MessageParser<UserFacilityBookingLookupModel> Parser => _parser;

    /// <summary>
    /// This is bound to a different slot in the reflection list than the other lookups, so each
    /// class carries its own index.
    /// </summary>
    public static MessageDescriptor Descriptor => FacilitybookingReflection.Descriptor.MessageTypes[3];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public UserFacilityBookingLookupModel()
    {
    }

    public UserFacilityBookingLookupModel(UserFacilityBookingLookupModel other) : this()
    {
        userId_ = other.userId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public UserFacilityBookingLookupModel Clone() => new UserFacilityBookingLookupModel(this);

    public string UserId
    {
        get => userId_;
        set => userId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    public override bool Equals(object other) => Equals(other as UserFacilityBookingLookupModel);

    public bool Equals(UserFacilityBookingLookupModel other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // C# string inequality is ordinal, so ids that differ only in letter case make the
        // messages unequal.
        if (UserId != other.UserId)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (UserId.Length != 0)
            hash ^= UserId.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (UserId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(UserId);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        if (UserId.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(UserId);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(UserFacilityBookingLookupModel other)
    {
        if (other == null)
            return;
        // Merging an empty user id leaves the current one in place.
        if (other.UserId.Length != 0)
            UserId = other.UserId;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 10:
                    UserId = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

// Lookup of bookings by residence id and status
public sealed class ResidenceFacilityBookingLookupModel : IMessage<ResidenceFacilityBookingLookupModel>, IEquatable<ResidenceFacilityBookingLookupModel>, IDeepCloneable<ResidenceFacilityBookingLookupModel>, IBufferMessage
{
    public const int ResidenceIdFieldNumber = 1;
    public const int StatusFieldNumber = 2;

    private static readonly MessageParser<ResidenceFacilityBookingLookupModel> _parser = new MessageParser<ResidenceFacilityBookingLookupModel>(() => new ResidenceFacilityBookingLookupModel());
    private UnknownFieldSet _unknownFields;
    private string residenceId_ = "";
    /// <summary>
    /// Snull is the starting value and counts as unset: it is never written, hashed or merged over
    /// a status that is already set.
    /// </summary>
    private StatusModel status_ = StatusModel.Snull;

    public static MessageParser<ResidenceFacilityBookingLookupModel> Parser => _parser;

    public static MessageDescriptor Descriptor => FacilitybookingReflection.Descriptor.MessageTypes[4];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public ResidenceFacilityBookingLookupModel()
    {
    }

    public ResidenceFacilityBookingLookupModel(ResidenceFacilityBookingLookupModel other) : this()
    {
        residenceId_ = other.residenceId_;
        status_ = other.status_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public ResidenceFacilityBookingLookupModel Clone() => new ResidenceFacilityBookingLookupModel(this);

    public string ResidenceId
    {
        get => residenceId_;
        set => residenceId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    public StatusModel Status
    {
        get => status_;
        // There is no range check, so any integer cast to StatusModel is accepted and serialized,
        // including numbers the enum does not name.
        set => status_ = value;
    }

    public override bool Equals(object other) => Equals(other as ResidenceFacilityBookingLookupModel);

    public bool Equals(ResidenceFacilityBookingLookupModel other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        if (ResidenceId != other.ResidenceId)
            return false;
        if (Status != other.Status)
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (ResidenceId.Length != 0)
            hash ^= ResidenceId.GetHashCode();
        // A status still at Snull adds nothing to the hash, which matches its being left out of
        // the wire form.
        if (Status != StatusModel.Snull)
            hash ^= Status.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (ResidenceId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(ResidenceId);
        }
        if (Status != StatusModel.Snull)
        {
            // Tag 16 is field 2 with the varint wire type, (2 << 3) | 0, because enums travel as
            // plain integers.
            output.WriteRawTag(16);
            output.WriteEnum((int)Status);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        if (ResidenceId.Length != 0)
            size += 1 + CodedOutputStream.ComputeStringSize(ResidenceId);
        // The enum size is the varint length of its number, so a status numbered 1 costs 1 + 1 = 2
        // bytes, and Snull costs nothing because it is skipped.
        if (Status != StatusModel.Snull)
            size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(ResidenceFacilityBookingLookupModel other)
    {
        if (other == null)
            return;
        if (other.ResidenceId.Length != 0)
            ResidenceId = other.ResidenceId;
        // A Snull status in other leaves this status as it is, so a merge can never reset the
        // status back to Snull.
        if (other.Status != StatusModel.Snull)
            Status = other.Status;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 10:
                    ResidenceId = input.ReadString();
                    break;
                case 16:
                    // The raw number is cast without validation, so a status value unknown to this
                    // enum is kept rather than rejected.
                    Status = (StatusModel)input.ReadEnum();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

// List of bookings with an optional error
public sealed class FacilityBookingsList : IMessage<FacilityBookingsList>, IEquatable<FacilityBookingsList>, IDeepCloneable<FacilityBookingsList>, IBufferMessage
{
    public const int ItemsFieldNumber = 1;
    public const int ErrorFieldNumber = 2;

    private static readonly MessageParser<FacilityBookingsList> _parser = new MessageParser<FacilityBookingsList>(() => new FacilityBookingsList());
    /// <summary>
    /// This codec carries tag 10 (field 1, length-delimited) and the booking request parser, and it
    /// is used for each item when writing, sizing and reading.
    /// </summary>
    private static readonly FieldCodec<FacilityBookingRequest> _repeated_items_codec = FieldCodec.ForMessage(10u, FacilityBookingRequest.Parser);
    private UnknownFieldSet _unknownFields;
    /// <summary>
    /// The collection is readonly and created up front, so Items is never null. Parsing and
    /// MergeFrom append to it.
    /// </summary>
    private readonly RepeatedField<FacilityBookingRequest> items_ = new RepeatedField<FacilityBookingRequest>();
    private ErrorModel error_;

    public static MessageParser<FacilityBookingsList> Parser => _parser;

    public static MessageDescriptor Descriptor => FacilitybookingReflection.Descriptor.MessageTypes[5];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public FacilityBookingsList()
    {
    }

    public FacilityBookingsList(FacilityBookingsList other) : this()
    {
        // The items and the error are cloned, so the copy can be changed without touching the
        // original. A null error stays null.
        items_ = other.items_.Clone();
        error_ = other.error_?.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public FacilityBookingsList Clone() => new FacilityBookingsList(this);

    /// <summary>
    /// This exposes the live collection. To replace its contents, clear it and add the new items.
    /// </summary>
    public RepeatedField<FacilityBookingRequest> Items => items_;

    public ErrorModel Error
    {
        get => error_;
        set => error_ = value;
    }

    public override bool Equals(object other) => Equals(other as FacilityBookingsList);

    public bool Equals(FacilityBookingsList other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(other, this))
            return true;
        // Items are compared in order, element by element, so the same bookings in a different
        // order make two lists unequal.
        if (!items_.Equals(other.items_))
            return false;
        if (!Equals(Error, other.Error))
            return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        // Items are always hashed, even when empty. The error adds to the hash only when it is
        // present.
        hash ^= items_.GetHashCode();
        if (error_ != null)
            hash ^= Error.GetHashCode();
        if (_unknownFields != null)
            hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // The codec writes one tag-10 entry for each booking, so an empty list writes nothing.
        items_.WriteTo(ref output, _repeated_items_codec);
        if (error_ != null)
        {
            // Tag 18 is field 2, length-delimited, and the error is written as a nested message
            // with its own length prefix.
            output.WriteRawTag(18);
            output.WriteMessage(Error);
        }
        _unknownFields?.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // For every booking this adds the tag, the length prefix and the body size, using the same
        // codec as writing, so the total matches the bytes emitted.
        size += items_.CalculateSize(_repeated_items_codec);
        if (error_ != null)
            size += 1 + CodedOutputStream.ComputeMessageSize(Error);
        if (_unknownFields != null)
            size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(FacilityBookingsList other)
    {
        if (other == null)
            return;
        // Items from other are appended after the existing ones instead of replacing them, so
        // merging a list of 3 into a list of 2 gives 5.
        items_.Add(other.items_);
        if (other.error_ != null)
        {
            // A missing error is first created empty so that the incoming fields can be merged
            // into it. An existing error is merged field by field, not replaced.
            if (error_ == null)
                Error = new ErrorModel();
            Error.MergeFrom(other.Error);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 10:
                    // Each tag-10 entry is added at the end, so the bookings keep their order on
                    // the wire.
                    items_.AddEntriesFrom(ref input, _repeated_items_codec);
                    break;
                case 18:
                    // If the error appears more than once on the wire, every occurrence merges
                    // into one ErrorModel instead of the last one replacing the others.
                    if (error_ == null)
                        Error = new ErrorModel();
                    input.ReadMessage(Error);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
