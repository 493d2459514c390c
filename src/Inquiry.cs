/*
 * Defines two protobuf messages of the inquiry service and its gRPC binding. ResInquiryLookupModel
 * carries one residence id, and InquirysList carries a list of InquiryRequest plus an ErrorModel.
 * Each message reads and writes the proto3 wire format directly, skips fields that hold their
 * default, and keeps unrecognised fields so they survive a round trip. RpcInquiry describes the
 * five unary calls with marshallers built on these parsers, and BindService connects a subclass of
 * RpcInquiryBase to a server.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Grpc.Core;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// The request message of GetAllInquirys, carrying only a residence id.
    /// </summary>
    public sealed class ResInquiryLookupModel : IMessage<ResInquiryLookupModel>, IEquatable<ResInquiryLookupModel>, IDeepCloneable<ResInquiryLookupModel>, IBufferMessage
    {
        /// <summary>
        /// Field number 1; combined with wire type 2 (length-delimited) it gives the tag 1 &lt;&lt;
        /// 3 | 2 = 10 used when reading and writing.
        /// </summary>
        public const int ResidenceIdFieldNumber = 1;

        /// <summary>
        /// One shared parser whose factory creates an empty message for each parse.
        /// </summary>
        private static readonly MessageParser<ResInquiryLookupModel> _parser = new MessageParser<ResInquiryLookupModel>(() => new ResInquiryLookupModel());
        /// <summary>
        /// Fields that this class does not recognise are kept here and written back out, so data
        /// from a sender with more fields survives a parse-and-write cycle.
        /// </summary>
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// Never null: it starts empty and the setter rejects null.
        /// </summary>
        private string residenceId_ = "";

        public static MessageParser<ResInquiryLookupModel> Parser => _parser;

        /// <summary>
        /// Index 3 is this message's position among the messages of the inquiry descriptor, and it
        /// must match that order or reflection will describe the wrong message.
        /// </summary>
        public static MessageDescriptor Descriptor => InquiryReflection.Descriptor.MessageTypes[3];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public ResInquiryLookupModel()
        {
        }

        /// <summary>
        /// Clone uses this constructor. Strings are immutable, so sharing the reference is enough,
        /// while the unknown fields are cloned.
        /// </summary>
        public ResInquiryLookupModel(ResInquiryLookupModel other) : this()
        {
            residenceId_ = other.residenceId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public ResInquiryLookupModel Clone() => new ResInquiryLookupModel(this);

        public string ResidenceId
        {
            get => residenceId_;
            // CheckNotNull throws ArgumentNullException on null, so callers clear the field by
            // assigning an empty string.
            set => residenceId_ = ProtoPreconditions.CheckNotNull(value, "value");
        }

        public override bool Equals(object other) => Equals(other as ResInquiryLookupModel);

        public bool Equals(ResInquiryLookupModel other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            // The ids are compared ordinally; two messages with the same id but different unknown
            // fields are still unequal.
            if (ResidenceId != other.ResidenceId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // An empty id adds nothing to the hash, matching the fact that it is left off the
            // wire.
            if (ResidenceId.Length != 0) hash ^= ResidenceId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Returns JSON for debugging, not the wire bytes.
        /// </summary>
        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        /// <summary>
        /// Writes through the buffer path, which ends in InternalWriteTo.
        /// </summary>
        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // An empty id is the default and is not written, so an otherwise empty message is zero
            // bytes long.
            if (ResidenceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ResidenceId);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (ResidenceId.Length != 0)
            {
                // One byte for tag 10 plus the string's length prefix and UTF-8 bytes; a
                // 36-character ASCII id gives 1 + 1 + 36 = 38.
                size += 1 + CodedOutputStream.ComputeStringSize(ResidenceId);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// ResidenceId is overwritten only when other's is non-empty, so merging an empty message
        /// changes nothing.
        /// </summary>
        public void MergeFrom(ResInquiryLookupModel other)
        {
            if (other == null) return;
            if (other.ResidenceId.Length != 0)
            {
                ResidenceId = other.ResidenceId;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        ResidenceId = input.ReadString();
                        break;
                    default:
                        // Any other tag, including field 1 with the wrong wire type, is kept as an
                        // unknown field instead of being rejected.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// The response message of GetAllInquirys.
    /// </summary>
    public sealed class InquirysList : IMessage<InquirysList>, IEquatable<InquirysList>, IDeepCloneable<InquirysList>, IBufferMessage
    {
        public const int ItemsFieldNumber = 1;
        public const int ErrorFieldNumber = 2;

        private static readonly MessageParser<InquirysList> _parser = new MessageParser<InquirysList>(() => new InquirysList());
        /// <summary>
        /// Codec for field 1 with tag 10; each list item is written as its own length-delimited
        /// entry.
        /// </summary>
        private static readonly FieldCodec<InquiryRequest> _repeated_items_codec = FieldCodec.ForMessage(10, InquiryRequest.Parser);
        private UnknownFieldSet _unknownFields;
        /// <summary>
        /// The list is readonly and exposed only through Items, so callers add to it rather than
        /// replace it, and its entries cannot be null.
        /// </summary>
        private readonly RepeatedField<InquiryRequest> items_ = new RepeatedField<InquiryRequest>();
        /// <summary>
        /// Unlike the list, Error may be null, which means it is unset and left off the wire.
        /// </summary>
        private ErrorModel error_;

        public static MessageParser<InquirysList> Parser => _parser;

        /// <summary>
        /// Index 4 follows ResInquiryLookupModel's index 3 in the same descriptor.
        /// </summary>
        public static MessageDescriptor Descriptor => InquiryReflection.Descriptor.MessageTypes[4];

        MessageDescriptor IMessage.Descriptor => Descriptor;

        public InquirysList()
        {
        }

        public InquirysList(InquirysList other) : this()
        {
            // Cloning a RepeatedField of messages deep-clones each entry, and Error is cloned as
            // well, so the copy shares no mutable message with the original.
            items_ = other.items_.Clone();
            error_ = other.error_ != null ? other.error_.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        public InquirysList Clone() => new InquirysList(this);

        public RepeatedField<InquiryRequest> Items => items_;

        public ErrorModel Error
        {
            get => error_;
            set => error_ = value;
        }

        public override bool Equals(object other) => Equals(other as InquirysList);

        public bool Equals(InquirysList other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            // The lists are equal when they hold equal messages in the same order.
            if (!items_.Equals(other.items_)) return false;
            if (!Equals(Error, other.Error)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= items_.GetHashCode();
            if (error_ != null) hash ^= Error.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        public override string ToString() => JsonFormatter.ToDiagnosticString(this);

        public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            // Writes each item as a tag 10 entry, and nothing at all for an empty list.
            items_.WriteTo(ref output, _repeated_items_codec);
            if (error_ != null)
            {
                // Tag 18 is field 2 with wire type 2, that is 2 << 3 | 2.
                output.WriteRawTag(18);
                output.WriteMessage(Error);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += items_.CalculateSize(_repeated_items_codec);
            if (error_ != null)
            {
                // One tag byte plus the length-prefixed size of Error.
                size += 1 + CodedOutputStream.ComputeMessageSize(Error);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        public void MergeFrom(InquirysList other)
        {
            if (other == null) return;
            // Items are appended, so merging a 3-item list into a 2-item list gives 5 items.
            items_.Add(other.items_);
            if (other.error_ != null)
            {
                // Other's Error is merged field by field into an existing Error rather than
                // replacing it.
                if (error_ == null)
                {
                    Error = new ErrorModel();
                }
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
                        // AddEntriesFrom appends each occurrence of field 1, so repeated tag 10
                        // entries build the list in order.
                        items_.AddEntriesFrom(ref input, _repeated_items_codec);
                        break;
                    case 18:
                        // A second occurrence of field 2 merges into the Error read so far, as
                        // proto3 requires for message fields.
                        if (error_ == null)
                        {
                            Error = new ErrorModel();
                        }
                        input.ReadMessage(Error);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    public static class RpcInquiry
    {
        /// <summary>
        /// The full service name; each call's path is "/" plus this plus "/" plus the method name,
        /// for example /inquiry.RpcInquiry/GetAllInquirys.
        /// </summary>
        private static readonly string __ServiceName = "inquiry.RpcInquiry";

        private static void __Helper_SerializeMessage(IMessage message, SerializationContext context)
        {
            // Messages that implement IBufferMessage, as both messages in this file do, set the
            // length first and write straight into the call's buffer; any other message is copied
            // through a byte array.
            if (message is IBufferMessage)
            {
                context.SetPayloadLength(message.CalculateSize());
                message.WriteTo(context.GetBufferWriter());
                context.Complete();
                return;
            }
            context.Complete(message.ToByteArray());
        }

        private static class __Helper_MessageCache<T>
        {
            /// <summary>
            /// The static field computes this once per message type T, so the type check is not
            /// repeated on every call.
            /// </summary>
            public static readonly bool IsBufferMessage = typeof(IBufferMessage).IsAssignableFrom(typeof(T));
        }

        private static T __Helper_DeserializeMessage<T>(DeserializationContext context, MessageParser<T> parser) where T : IMessage<T>
        {
            if (__Helper_MessageCache<T>.IsBufferMessage)
            {
                // The buffer path parses the payload in place, while the other path first copies
                // it into a new array.
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }
            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        /// <summary>
        /// Each marshaller pairs the shared serializer with one message type's parser, and both
        /// ends of a call must use the same pair.
        /// </summary>
        private static readonly Marshaller<InquiryRequest> __Marshaller_inquiry_InquiryRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InquiryRequest.Parser));
        private static readonly Marshaller<InquiryResponse> __Marshaller_inquiry_InquiryResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InquiryResponse.Parser));
        private static readonly Marshaller<InquiryLookupModel> __Marshaller_inquiry_InquiryLookupModel = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InquiryLookupModel.Parser));
        private static readonly Marshaller<ResInquiryLookupModel> __Marshaller_inquiry_ResInquiryLookupModel = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ResInquiryLookupModel.Parser));
        private static readonly Marshaller<InquirysList> __Marshaller_inquiry_InquirysList = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InquirysList.Parser));

        /// <summary>
        /// Every call is unary, with one request and one response. DeleteInquiry and GetInquiryById
        /// take InquiryLookupModel, and GetAllInquirys takes ResInquiryLookupModel and returns
        /// InquirysList.
        /// </summary>
        private static readonly Method<InquiryRequest, InquiryResponse> __Method_InsertInquiry = new Method<InquiryRequest, InquiryResponse>(MethodType.Unary, __ServiceName, "InsertInquiry", __Marshaller_inquiry_InquiryRequest, __Marshaller_inquiry_InquiryResponse);
        private static readonly Method<InquiryRequest, InquiryResponse> __Method_UpdateInquiry = new Method<InquiryRequest, InquiryResponse>(MethodType.Unary, __ServiceName, "UpdateInquiry", __Marshaller_inquiry_InquiryRequest, __Marshaller_inquiry_InquiryResponse);
        private static readonly Method<InquiryLookupModel, InquiryResponse> __Method_DeleteInquiry = new Method<InquiryLookupModel, InquiryResponse>(MethodType.Unary, __ServiceName, "DeleteInquiry", __Marshaller_inquiry_InquiryLookupModel, __Marshaller_inquiry_InquiryResponse);
        private static readonly Method<InquiryLookupModel, InquiryRequest> __Method_GetInquiryById = new Method<InquiryLookupModel, InquiryRequest>(MethodType.Unary, __ServiceName, "GetInquiryById", __Marshaller_inquiry_InquiryLookupModel, __Marshaller_inquiry_InquiryRequest);
        private static readonly Method<ResInquiryLookupModel, InquirysList> __Method_GetAllInquirys = new Method<ResInquiryLookupModel, InquirysList>(MethodType.Unary, __ServiceName, "GetAllInquirys", __Marshaller_inquiry_ResInquiryLookupModel, __Marshaller_inquiry_InquirysList);

        /// <summary>
        /// Services[0] is RpcInquiry's position among the services of the inquiry descriptor.
        /// </summary>
        public static Google.Protobuf.Reflection.ServiceDescriptor Descriptor => InquiryReflection.Descriptor.Services[0];

        /// <summary>
        /// This attribute tells the ASP.NET Core gRPC host which static BindService to call when
        /// registering a subclass.
        /// </summary>
        [BindServiceMethod(typeof(RpcInquiry), "BindService")]
        public abstract class RpcInquiryBase
        {
            public virtual Task<InquiryResponse> InsertInquiry(InquiryRequest request, ServerCallContext context)
            {
                // Any method that is not overridden answers clients with the status Unimplemented.
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            public virtual Task<InquiryResponse> UpdateInquiry(InquiryRequest request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            public virtual Task<InquiryResponse> DeleteInquiry(InquiryLookupModel request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            public virtual Task<InquiryRequest> GetInquiryById(InquiryLookupModel request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            public virtual Task<InquirysList> GetAllInquirys(ResInquiryLookupModel request, ServerCallContext context)
            {
                throw new RpcException(new Status(StatusCode.Unimplemented, ""));
            }
        }

        /// <summary>
        /// Builds a standalone definition of all five calls, each routed to the matching method of
        /// the given implementation.
        /// </summary>
        public static ServerServiceDefinition BindService(RpcInquiryBase serviceImpl)
        {
            return ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_InsertInquiry, serviceImpl.InsertInquiry)
                .AddMethod(__Method_UpdateInquiry, serviceImpl.UpdateInquiry)
                .AddMethod(__Method_DeleteInquiry, serviceImpl.DeleteInquiry)
                .AddMethod(__Method_GetInquiryById, serviceImpl.GetInquiryById)
                .AddMethod(__Method_GetAllInquirys, serviceImpl.GetAllInquirys)
                .Build();
        }

        public static void BindService(ServiceBinderBase serviceBinder, RpcInquiryBase serviceImpl)
        {
            // With a null serviceImpl, each call is registered without a handler, which lets a
            // binder collect the method list without an instance.
            serviceBinder.AddMethod(__Method_InsertInquiry, serviceImpl == null ? null : new UnaryServerMethod<InquiryRequest, InquiryResponse>(serviceImpl.InsertInquiry));
            serviceBinder.AddMethod(__Method_UpdateInquiry, serviceImpl == null ? null : new UnaryServerMethod<InquiryRequest, InquiryResponse>(serviceImpl.UpdateInquiry));
            serviceBinder.AddMethod(__Method_DeleteInquiry, serviceImpl == null ? null : new UnaryServerMethod<InquiryLookupModel, InquiryResponse>(serviceImpl.DeleteInquiry));
            serviceBinder.AddMethod(__Method_GetInquiryById, serviceImpl == null ? null : new UnaryServerMethod<InquiryLookupModel, InquiryRequest>(serviceImpl.GetInquiryById));
            serviceBinder.AddMethod(__Method_GetAllInquirys, serviceImpl == null ? null : new UnaryServerMethod<ResInquiryLookupModel, InquirysList>(serviceImpl.GetAllInquirys));
        }
    }
}
