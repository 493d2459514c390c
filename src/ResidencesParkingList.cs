using Google.Protobuf.Collections;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Message holding a list of parking entries (field 1) and an optional error (field 2). It
    /// implements the same message interfaces as the generated types, so it works with the shared
    /// parser and serializer.
    /// </summary>
    public sealed class ResidencesParkingList : IMessage<ResidencesParkingList>, IMessage, IEquatable<ResidencesParkingList>, IDeepCloneable<ResidencesParkingList>, IBufferMessage
    {
        /// <summary>
        /// The factory produces a fresh empty instance for every parse, so parsed messages never
        /// share state.
        /// </summary>
        private static readonly MessageParser<ResidencesParkingList> _parser = new MessageParser<ResidencesParkingList>(() => new ResidencesParkingList());

        /// <summary>
        /// Null until an unrecognised field is read or merged in. Such fields are kept so they
        /// survive a read and write round trip.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, which is length-delimited. This codec is
        /// used for writing, sizing and reading Items, so the three always agree.
        /// </summary>
        private static readonly FieldCodec<global::SOLRITRA.GrpcService.ResidenceParkingResponse> _repeated_items_codec
            = FieldCodec.ForMessage(10, global::SOLRITRA.GrpcService.ResidenceParkingResponse.Parser);
        /// <summary>
        /// Readonly and never null, so the Items getter hands out this live list rather than a
        /// copy.
        /// </summary>
        private readonly RepeatedField<global::SOLRITRA.GrpcService.ResidenceParkingResponse> items_ = new RepeatedField<global::SOLRITRA.GrpcService.ResidenceParkingResponse>();

        /// <summary>Field number for the "Items" field.</summary>
        public const int ItemsFieldNumber = 1;

        /// <summary>Field number for the "Error" field.</summary>
        public const int ErrorFieldNumber = 2;

        /// <summary>
        /// Null means the field is absent, and nothing is written for it.
        /// </summary>
        private global::SOLRITRA.GrpcService.ErrorModel error_;


        /// <summary>Gets the parser.</summary>
        public static MessageParser<ResidencesParkingList> Parser { get { return _parser; } }

        /// <summary>Gets the type descriptor for this message.</summary>
        public static MessageDescriptor Descriptor
        {
            // Index 0 depends on this type being first in the type info list in
            // ResidenceReflection.
            get { return ResidenceReflection.Descriptor.MessageTypes[0]; }
        }

        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        /// <summary>
        /// Constructor for ResidencesParkingList.
        /// </summary>
        public ResidencesParkingList()
        {
        }

        /// <summary>
        /// Constructor that copies another instance of ResidencesParkingList.
        /// </summary>
        /// <param name="other"></param>
        public ResidencesParkingList(ResidencesParkingList other) : this()
        {
            // Cloning the repeated field deep-clones each entry, so the copy shares no entry
            // instances with the source.
            items_ = other.items_.Clone();
            // A missing error stays missing instead of becoming an empty ErrorModel.
            error_ = other.error_ != null ? other.error_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        /// <summary>
        /// Clone method.
        /// </summary>
        /// <returns>Returns a new ResidencesParkingList with the same field values.</returns>
        public ResidencesParkingList Clone()
        {
            return new ResidencesParkingList(this);
        }

        /// <summary>Gets the parking entries of the "Items" field.</summary>
        public RepeatedField<global::SOLRITRA.GrpcService.ResidenceParkingResponse> Items
        {
            get { return items_; }
        }

        /// <summary>Gets or sets the value of the "Error" field.</summary>
        public global::SOLRITRA.GrpcService.ErrorModel Error
        {
            get { return error_; }
            set
            {
                // There is no null check, so assigning null clears the field and removes it from
                // the output.
                error_ = value;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to this ResidencesParkingList.
        /// </summary>
        /// <param name="other">The object to compare to.</param>
        /// <returns>true if the specified object is equal to this ResidencesParkingList; Otherwise, false.</returns>
        public override bool Equals(object other)
        {
            return Equals(other as ResidencesParkingList);
        }

        /// <summary>
        /// Determines whether the specified ResidencesParkingList is equal to this ResidencesParkingList.
        /// </summary>
        /// <param name="other">The ResidencesParkingList to compare to.</param>
        /// <returns>true if the specified ResidencesParkingList is equal to this ResidencesParkingList; Otherwise, false.</returns>
        public bool Equals(ResidencesParkingList other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Entries are compared in order, so the same entries in a different order count as
            // unequal.
            if (!items_.Equals(other.items_)) return false;
            // object.Equals treats two null errors as equal.
            if (!object.Equals(Error, other.Error)) return false;
            // Unknown fields count too, so lists with identical known fields still differ if only
            // one of them carries unknown data.
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Hash code of the ResidencesParkingList instance.
        /// </summary>
        /// <returns>Returns a hash code of ResidencesParkingList.</returns>
        public override int GetHashCode()
        {
            // Combines the same parts that Equals compares, so equal instances produce equal
            // hashes.
            int hash = 1;
            hash ^= items_.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Returns the ResidencesParkingList with json format.</returns>
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes the data to the given coded output stream.
        /// </summary>
        /// <param name="output">The coded output stream to write to. Must not be null.</param>
        public void WriteTo(CodedOutputStream output)
        {
            // WriteRawMessage dispatches to InternalWriteTo below.
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Raw message internal writer.
        /// </summary>
        /// <param name="output">The write context which stores the parsed data.</param>
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // The codec writes tag 10 and a length prefix before each entry. An empty list writes
            // nothing.
            items_.WriteTo(ref output, _repeated_items_codec);
            if (error_ != null)
            {
                // 18 is (field 2 << 3) | wire type 2.
                output.WriteRawTag(18);
                output.WriteMessage(Error);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Calculates the message size.
        /// </summary>
        /// <returns>Returns the size of the current data, in bytes.</returns>
        public int CalculateSize()
        {
            int size = 0;
            size += items_.CalculateSize(_repeated_items_codec);
            if (error_ != null)
            {
                // The extra 1 is the single byte of tag 18. ComputeMessageSize already includes
                // the length prefix.
                size += 1 + CodedOutputStream.ComputeMessageSize(Error);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Merges another ResidencesParkingList to the current ResidencesParkingList.
        /// </summary>
        /// <param name="other">The ResidencesParkingList to merge.</param>
        public void MergeFrom(ResidencesParkingList other)
        {
            if (other == null)
            {
                return;
            }
            // Appends rather than replaces, so merging the same source twice duplicates its
            // entries.
            items_.Add(other.items_);
            if (other.error_ != null)
            {
                // An existing error is merged field by field instead of being replaced by the
                // other instance.
                if (error_ == null)
                {
                    Error = new global::SOLRITRA.GrpcService.ErrorModel();
                }
                Error.MergeFrom(other.Error);
            }
            // Returns null only if both sides have no unknown fields.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Parses the data from the given coded input stream and stores it in the current instance.
        /// </summary>
        /// <param name="input">The coded input stream to read from. Must not be null.</param>
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Raw message internal reader.
        /// </summary>
        /// <param name="input">The parse context from which to read data.</param>
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input or at the current length limit, which ends the
            // loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Any tag other than 10 or 18 is stored as unknown rather than rejected.
                        // This includes field 1 or 2 arriving with an unexpected wire type.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                        {
                            // Each occurrence of tag 10 appends one entry, so entries split across
                            // the input accumulate in order.
                            items_.AddEntriesFrom(ref input, _repeated_items_codec);
                            break;
                        }
                    case 18:
                        {
                            // Repeated occurrences of field 2 merge into the same ErrorModel
                            // instance rather than the last one replacing earlier ones.
                            if (error_ == null)
                            {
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
