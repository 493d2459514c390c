/*
 * Defines two protobuf messages: a list of checkpoint visit requests with an optional error, and a
 * lookup request carrying one residence id string. Both follow the Google.Protobuf message
 * contract. The static parser creates an empty instance and fills it through InternalMergeFrom.
 * WriteTo reaches InternalWriteTo via WriteRawMessage, and CalculateSize must count exactly the
 * bytes InternalWriteTo emits. Tags not recognised while parsing are kept in an UnknownFieldSet,
 * so they are written back out unchanged on the next serialization.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;

namespace SOLRITRA.GrpcService
{
    public sealed class VisiteCheckpointsList : IMessage<VisiteCheckpointsList>, IEquatable<VisiteCheckpointsList>,
        IDeepCloneable<VisiteCheckpointsList>, IBufferMessage
    {
        /// <summary>
        /// A wire tag is the field number shifted left three bits, OR'd with wire type 2 for
        /// length-delimited data. Field 1 gives 1&lt;&lt;3|2 = 10, and field 2 gives 2&lt;&lt;3|2 =
        /// 18, which are the tags used below.
        /// </summary>
        public const int ItemsFieldNumber = 1;
        public const int ErrorFieldNumber = 2;

        private static readonly MessageParser<VisiteCheckpointsList> parser =
            new MessageParser<VisiteCheckpointsList>(() => new VisiteCheckpointsList());

        /// <summary>
        /// Every list element is written and read with tag 10, each as its own length-prefixed
        /// message.
        /// </summary>
        private static readonly FieldCodec<CheckpointVisitRequest> itemsCodec =
            FieldCodec.ForMessage(10u, CheckpointVisitRequest.Parser);

        /// <summary>
        /// Readonly and never null, and Items hands out this same instance, so callers add or
        /// remove entries in place rather than assigning a new list.
        /// </summary>
        private readonly RepeatedField<CheckpointVisitRequest> items = new RepeatedField<CheckpointVisitRequest>();
        /// <summary>
        /// Null means the field is absent: it is then skipped when writing, sizing and hashing.
        /// </summary>
        private ErrorModel error;
        private UnknownFieldSet unknownFields;

        public VisiteCheckpointsList()
        {
        }

        /// <summary>
        /// Copies the list, error and unknown fields through their Clone methods rather than
        /// sharing references with other.
        /// </summary>
        public VisiteCheckpointsList(VisiteCheckpointsList other) : this()
        {
            items = other.items.Clone();
            error = other.error != null ? other.error.Clone() : null;
            unknownFields = UnknownFieldSet.Clone(other.unknownFields);
        }

        public static MessageParser<VisiteCheckpointsList> Parser
        {
            get { return parser; }
        }

        public static MessageDescriptor Descriptor
        {
            // Resolves the descriptor by its position (5) in the reflection file's message list,
            // so the index must follow that list's order.
            get { return CheckpointReflection.Descriptor.MessageTypes[5]; }
        }

        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        public RepeatedField<CheckpointVisitRequest> Items
        {
            get { return items; }
        }

        public ErrorModel Error
        {
            get { return error; }
            set { error = value; }
        }

        public VisiteCheckpointsList Clone()
        {
            return new VisiteCheckpointsList(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as VisiteCheckpointsList);
        }

        public bool Equals(VisiteCheckpointsList other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            // RepeatedField equality compares element by element in order, so the same items in a
            // different order are unequal.
            if (!items.Equals(other.items))
                return false;
            // object.Equals treats two null errors as equal and a null against a non-null as
            // unequal.
            if (!object.Equals(Error, other.Error))
                return false;
            return object.Equals(unknownFields, other.unknownFields);
        }

        public override int GetHashCode()
        {
            // Starting at 1 and XOR-ing in only the present parts means an empty message hashes to
            // 1 ^ the empty list's hash.
            int hash = 1;
            hash ^= items.GetHashCode();
            if (error != null)
                hash ^= Error.GetHashCode();
            if (unknownFields != null)
                hash ^= unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            items.WriteTo(ref output, itemsCodec);
            if (error != null)
            {
                // Writes tag 18 and then the length-prefixed error message.
                output.WriteRawTag(18);
                output.WriteMessage(Error);
            }
            if (unknownFields != null)
                unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            size += items.CalculateSize(itemsCodec);
            if (error != null)
                size += 1 + CodedOutputStream.ComputeMessageSize(Error);
            if (unknownFields != null)
                size += unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(VisiteCheckpointsList other)
        {
            if (other == null)
                return;

            // Appends rather than replaces: merging a 3-item list into a 2-item list leaves 5
            // items.
            items.Add(other.items);
            if (other.error != null)
            {
                // An existing error is merged field by field, so fields that other leaves unset
                // keep their current values.
                if (error == null)
                    Error = new ErrorModel();
                Error.MergeFrom(other.Error);
            }
            unknownFields = UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        items.AddEntriesFrom(ref input, itemsCodec);
                        break;
                    case 18:
                        // Repeated occurrences of field 2 all merge into the same ErrorModel
                        // instead of replacing it.
                        if (error == null)
                            Error = new ErrorModel();
                        input.ReadMessage(Error);
                        break;
                    default:
                        // Any other tag is stored as an unknown field rather than dropped or
                        // rejected.
                        unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
                        break;
                }
            }
        }
    }

    public sealed class ResCheckpointLookupModel : IMessage<ResCheckpointLookupModel>, IEquatable<ResCheckpointLookupModel>,
        IDeepCloneable<ResCheckpointLookupModel>, IBufferMessage
    {
        public const int ResidenceIdFieldNumber = 1;

        private static readonly MessageParser<ResCheckpointLookupModel> parser =
            new MessageParser<ResCheckpointLookupModel>(() => new ResCheckpointLookupModel());

        /// <summary>
        /// Defaults to the empty string and never holds null, because the setter rejects null.
        /// </summary>
        private string residenceId = "";
        private UnknownFieldSet unknownFields;

        public ResCheckpointLookupModel()
        {
        }

        public ResCheckpointLookupModel(ResCheckpointLookupModel other) : this()
        {
            residenceId = other.residenceId;
            unknownFields = UnknownFieldSet.Clone(other.unknownFields);
        }

        public static MessageParser<ResCheckpointLookupModel> Parser
        {
            get { return parser; }
        }

        public static MessageDescriptor Descriptor
        {
            get { return CheckpointReflection.Descriptor.MessageTypes[6]; }
        }

        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        public string ResidenceId
        {
            get { return residenceId; }
            // CheckNotNull throws ArgumentNullException for null, so an absent id must be set as
            // "".
            set { residenceId = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public ResCheckpointLookupModel Clone()
        {
            return new ResCheckpointLookupModel(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ResCheckpointLookupModel);
        }

        public bool Equals(ResCheckpointLookupModel other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(other, this))
                return true;
            if (ResidenceId != other.ResidenceId)
                return false;
            return object.Equals(unknownFields, other.unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // An empty id adds nothing, so the hash agrees with equality for a default-valued
            // field.
            if (ResidenceId.Length != 0)
                hash ^= ResidenceId.GetHashCode();
            if (unknownFields != null)
                hash ^= unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // An empty id is omitted from the output, and reading it back yields "" again, so the
            // round trip is unchanged.
            if (ResidenceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ResidenceId);
            }
            if (unknownFields != null)
                unknownFields.WriteTo(ref output);
        }

        public int CalculateSize()
        {
            int size = 0;
            // For "R1" this adds 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
            if (ResidenceId.Length != 0)
                size += 1 + CodedOutputStream.ComputeStringSize(ResidenceId);
            if (unknownFields != null)
                size += unknownFields.CalculateSize();
            return size;
        }

        public void MergeFrom(ResCheckpointLookupModel other)
        {
            if (other == null)
                return;

            // An empty id in other never overwrites the current value, so a merge cannot clear the
            // field.
            if (other.ResidenceId.Length != 0)
                ResidenceId = other.ResidenceId;
            unknownFields = UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
        }

        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                // If tag 10 appears more than once, each read overwrites the previous one, so the
                // last value wins.
                if (tag == 10)
                    ResidenceId = input.ReadString();
                else
                    unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
            }
        }
    }
}
