/*
 * Serves the slot.RpcSlot gRPC service, which has seven unary calls, each pairing one request
 * message type with one response message type. Eight static marshallers turn those messages into
 * bytes and back, and all of them share __Helper_SerializeMessage and __Helper_DeserializeMessage.
 * A concrete service derives from RpcSlotBase and overrides the calls it supports. Either
 * BindService overload then ties each Method field to the matching virtual method, so any call
 * left unoverridden answers with Unimplemented. Static fields initialize in textual order, so
 * __ServiceName and the marshallers must stay above the Method fields that read them, or those
 * fields would capture null.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code
using grpc = global::Grpc.Core;
namespace SOLRITRA.GrpcService {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  public static class RpcSlot
  {
    /// <summary>
    /// Combined with each method name to form the call path the client and server must agree on:
    /// slot.RpcSlot with InsertSlot gives /slot.RpcSlot/InsertSlot, so changing either string
    /// breaks calls from existing clients.
    /// </summary>
    static readonly string __ServiceName = "slot.RpcSlot";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // IBufferMessage types are written straight into the context's buffer writer, and the
      // payload length is set before WriteTo so the context knows the size before any bytes
      // arrive.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument marks the bytes already written to the buffer writer as the
        // whole payload, and the return skips the byte-array path below.
        context.Complete();
        return;
      }
      // Other messages are serialized into a new byte array first, and that array is handed to
      // Complete in a single step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// The reflection check runs once per T, when the generic class is first used for that type,
      /// so every later deserialization of T just reads this stored bool.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Buffer-capable types parse straight from the payload's read-only sequence, while the
      // others parse from the byte array that PayloadAsNewBuffer returns.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a deserializer bound to one message type's
    /// Parser. This one serves SlotRequest as the request of InsertSlot and UpdateSlot and also as
    /// the response of GetSlotById.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotRequest> __Marshaller_slot_SlotRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotResponse> __Marshaller_slot_SlotResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotResponse.Parser));
    /// <summary>
    /// SlotLookupModel is the request type of both DeleteSlot and GetSlotById, so both calls share
    /// this marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotLookupModel> __Marshaller_slot_SlotLookupModel = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotLookupModel.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.ResSlotLookupModel> __Marshaller_slot_ResSlotLookupModel = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.ResSlotLookupModel.Parser));
    /// <summary>
    /// SlotsList is returned by both GetAllSlots and GetAllSlotByFacilitieById, so one marshaller
    /// serves both responses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotsList> __Marshaller_slot_SlotsList = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotsList.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotFacilityLookupModel> __Marshaller_slot_SlotFacilityLookupModel = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotFacilityLookupModel.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest> __Marshaller_slot_SlotCheckAvailabilityRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse> __Marshaller_slot_SlotCheckAvailabilityResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse.Parser));

    /// <summary>
    /// MethodType.Unary means one request message in and one response message out. The name string,
    /// not the field name, is what goes into the call path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse> __Method_InsertSlot = new grpc::Method<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InsertSlot",
        __Marshaller_slot_SlotRequest,
        __Marshaller_slot_SlotResponse);

    /// <summary>
    /// UpdateSlot uses exactly the same request and response types as InsertSlot, so only the name
    /// string tells the two calls apart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse> __Method_UpdateSlot = new grpc::Method<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateSlot",
        __Marshaller_slot_SlotRequest,
        __Marshaller_slot_SlotResponse);

    /// <summary>
    /// DeleteSlot takes only the lookup model, not a full SlotRequest, and answers with the same
    /// SlotResponse type as insert and update.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotResponse> __Method_DeleteSlot = new grpc::Method<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteSlot",
        __Marshaller_slot_SlotLookupModel,
        __Marshaller_slot_SlotResponse);

    /// <summary>
    /// GetSlotById answers with a SlotRequest rather than a SlotResponse, so the request message
    /// type doubles as the record this lookup returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotRequest> __Method_GetSlotById = new grpc::Method<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotRequest>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSlotById",
        __Marshaller_slot_SlotLookupModel,
        __Marshaller_slot_SlotRequest);

    /// <summary>
    /// GetAllSlots takes a ResSlotLookupModel as its filter input and returns the whole result set
    /// in one SlotsList message, not as a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.ResSlotLookupModel, global::SOLRITRA.GrpcService.SlotsList> __Method_GetAllSlots = new grpc::Method<global::SOLRITRA.GrpcService.ResSlotLookupModel, global::SOLRITRA.GrpcService.SlotsList>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllSlots",
        __Marshaller_slot_ResSlotLookupModel,
        __Marshaller_slot_SlotsList);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotFacilityLookupModel, global::SOLRITRA.GrpcService.SlotsList> __Method_GetAllSlotByFacilitieById = new grpc::Method<global::SOLRITRA.GrpcService.SlotFacilityLookupModel, global::SOLRITRA.GrpcService.SlotsList>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllSlotByFacilitieById",
        __Marshaller_slot_SlotFacilityLookupModel,
        __Marshaller_slot_SlotsList);

    /// <summary>
    /// GetAllSlotCheckAvailability is the only call with its own dedicated request and response
    /// pair, and each has a marshaller used by no other method.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest, global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse> __Method_GetAllSlotCheckAvailability = new grpc::Method<global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest, global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllSlotCheckAvailability",
        __Marshaller_slot_SlotCheckAvailabilityRequest,
        __Marshaller_slot_SlotCheckAvailabilityResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 picks the first service in the file descriptor held by SlotReflection. If the
      // services in that file were reordered, this property would describe a different service.
      get { return global::SOLRITRA.GrpcService.SlotReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RpcSlot</summary>
    [grpc::BindServiceMethod(typeof(RpcSlot), "BindService")]
    public abstract class RpcSlotBase
    {
      /// <summary>
      /// Each default throws RpcException with StatusCode.Unimplemented and an empty detail string,
      /// so a subclass overrides only the calls it serves and the client gets that status for the
      /// rest.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotResponse> InsertSlot(global::SOLRITRA.GrpcService.SlotRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotResponse> UpdateSlot(global::SOLRITRA.GrpcService.SlotRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotResponse> DeleteSlot(global::SOLRITRA.GrpcService.SlotLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotRequest> GetSlotById(global::SOLRITRA.GrpcService.SlotLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotsList> GetAllSlots(global::SOLRITRA.GrpcService.ResSlotLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotsList> GetAllSlotByFacilitieById(global::SOLRITRA.GrpcService.SlotFacilityLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse> GetAllSlotCheckAvailability(global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest request, grpc::ServerCallContext context)
      {
        // Last of the seven defaults. Adding a call means adding a virtual method here, a Method
        // field above and an AddMethod entry in both BindService overloads, or the call stays
        // unreachable.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(RpcSlotBase serviceImpl)
    {
      // Builds an immutable definition whose handlers are delegates over serviceImpl's virtual
      // methods, so the subclass overrides are what run. A delegate over a null receiver cannot be
      // created, so serviceImpl must not be null here, unlike in the binder overload below.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InsertSlot, serviceImpl.InsertSlot)
          .AddMethod(__Method_UpdateSlot, serviceImpl.UpdateSlot)
          .AddMethod(__Method_DeleteSlot, serviceImpl.DeleteSlot)
          .AddMethod(__Method_GetSlotById, serviceImpl.GetSlotById)
          .AddMethod(__Method_GetAllSlots, serviceImpl.GetAllSlots)
          .AddMethod(__Method_GetAllSlotByFacilitieById, serviceImpl.GetAllSlotByFacilitieById)
          .AddMethod(__Method_GetAllSlotCheckAvailability, serviceImpl.GetAllSlotCheckAvailability).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RpcSlotBase serviceImpl)
    {
      // With a null serviceImpl, all seven methods are still registered, each with a null handler,
      // so a binder can collect the method descriptors without an implementation object. Otherwise
      // each handler wraps the matching override in a UnaryServerMethod delegate.
      serviceBinder.AddMethod(__Method_InsertSlot, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse>(serviceImpl.InsertSlot));
      serviceBinder.AddMethod(__Method_UpdateSlot, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotRequest, global::SOLRITRA.GrpcService.SlotResponse>(serviceImpl.UpdateSlot));
      serviceBinder.AddMethod(__Method_DeleteSlot, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotResponse>(serviceImpl.DeleteSlot));
      serviceBinder.AddMethod(__Method_GetSlotById, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotLookupModel, global::SOLRITRA.GrpcService.SlotRequest>(serviceImpl.GetSlotById));
      serviceBinder.AddMethod(__Method_GetAllSlots, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.ResSlotLookupModel, global::SOLRITRA.GrpcService.SlotsList>(serviceImpl.GetAllSlots));
      serviceBinder.AddMethod(__Method_GetAllSlotByFacilitieById, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotFacilityLookupModel, global::SOLRITRA.GrpcService.SlotsList>(serviceImpl.GetAllSlotByFacilitieById));
      serviceBinder.AddMethod(__Method_GetAllSlotCheckAvailability, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.SlotCheckAvailabilityRequest, global::SOLRITRA.GrpcService.SlotCheckAvailabilityResponse>(serviceImpl.GetAllSlotCheckAvailability));
    }

  }
}
#endregion
