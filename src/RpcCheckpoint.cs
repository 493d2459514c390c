#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace SOLRITRA.GrpcService {
  public static class RpcCheckpoint
  {
    static readonly string __ServiceName = "checkpoint.RpcCheckpoint";

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.CheckpointVisitRequest> __Marshaller_checkpoint_CheckpointVisitRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.CheckpointVisitRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.CheckpointResponse> __Marshaller_checkpoint_CheckpointResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.CheckpointResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.CheckpointRequest> __Marshaller_checkpoint_CheckpointRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.CheckpointRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.CheckpointLookupModel> __Marshaller_checkpoint_CheckpointLookupModel = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.CheckpointLookupModel.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.ResCheckpointLookupModel> __Marshaller_checkpoint_ResCheckpointLookupModel = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.ResCheckpointLookupModel.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.CheckpointsList> __Marshaller_checkpoint_CheckpointsList = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.CheckpointsList.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::SOLRITRA.GrpcService.VisiteCheckpointsList> __Marshaller_checkpoint_VisiteCheckpointsList = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::SOLRITRA.GrpcService.VisiteCheckpointsList.Parser));

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.CheckpointResponse> __Method_CheckpointVisit = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckpointVisit",
        __Marshaller_checkpoint_CheckpointVisitRequest,
        __Marshaller_checkpoint_CheckpointResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse> __Method_InsertCheckpoint = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InsertCheckpoint",
        __Marshaller_checkpoint_CheckpointRequest,
        __Marshaller_checkpoint_CheckpointResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse> __Method_UpdateCheckpoint = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateCheckpoint",
        __Marshaller_checkpoint_CheckpointRequest,
        __Marshaller_checkpoint_CheckpointResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointResponse> __Method_DeleteCheckpoint = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteCheckpoint",
        __Marshaller_checkpoint_CheckpointLookupModel,
        __Marshaller_checkpoint_CheckpointResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointRequest> __Method_GetCheckpointById = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointRequest>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCheckpointById",
        __Marshaller_checkpoint_CheckpointLookupModel,
        __Marshaller_checkpoint_CheckpointRequest);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointsList> __Method_GetAllCheckpoints = new grpc::Method<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointsList>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllCheckpoints",
        __Marshaller_checkpoint_ResCheckpointLookupModel,
        __Marshaller_checkpoint_CheckpointsList);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.VisiteCheckpointsList> __Method_GetAllVisiteCheckpoints = new grpc::Method<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.VisiteCheckpointsList>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllVisiteCheckpoints",
        __Marshaller_checkpoint_ResCheckpointLookupModel,
        __Marshaller_checkpoint_VisiteCheckpointsList);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.VisiteCheckpointsList> __Method_GetAllVisiteFilterCheckpoints = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.VisiteCheckpointsList>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllVisiteFilterCheckpoints",
        __Marshaller_checkpoint_CheckpointVisitRequest,
        __Marshaller_checkpoint_VisiteCheckpointsList);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointVisitRequest> __Method_GetVisiteCheckpointById = new grpc::Method<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointVisitRequest>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetVisiteCheckpointById",
        __Marshaller_checkpoint_CheckpointRequest,
        __Marshaller_checkpoint_CheckpointVisitRequest);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::SOLRITRA.GrpcService.CheckpointReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RpcCheckpoint</summary>
    [grpc::BindServiceMethod(typeof(RpcCheckpoint), "BindService")]
    public abstract class RpcCheckpointBase
    {
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointResponse> CheckpointVisit(global::SOLRITRA.GrpcService.CheckpointVisitRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointResponse> InsertCheckpoint(global::SOLRITRA.GrpcService.CheckpointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointResponse> UpdateCheckpoint(global::SOLRITRA.GrpcService.CheckpointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointResponse> DeleteCheckpoint(global::SOLRITRA.GrpcService.CheckpointLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointRequest> GetCheckpointById(global::SOLRITRA.GrpcService.CheckpointLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointsList> GetAllCheckpoints(global::SOLRITRA.GrpcService.ResCheckpointLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.VisiteCheckpointsList> GetAllVisiteCheckpoints(global::SOLRITRA.GrpcService.ResCheckpointLookupModel request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.VisiteCheckpointsList> GetAllVisiteFilterCheckpoints(global::SOLRITRA.GrpcService.CheckpointVisitRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::SOLRITRA.GrpcService.CheckpointVisitRequest> GetVisiteCheckpointById(global::SOLRITRA.GrpcService.CheckpointRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(RpcCheckpointBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CheckpointVisit, serviceImpl.CheckpointVisit)
          .AddMethod(__Method_InsertCheckpoint, serviceImpl.InsertCheckpoint)
          .AddMethod(__Method_UpdateCheckpoint, serviceImpl.UpdateCheckpoint)
          .AddMethod(__Method_DeleteCheckpoint, serviceImpl.DeleteCheckpoint)
          .AddMethod(__Method_GetCheckpointById, serviceImpl.GetCheckpointById)
          .AddMethod(__Method_GetAllCheckpoints, serviceImpl.GetAllCheckpoints)
          .AddMethod(__Method_GetAllVisiteCheckpoints, serviceImpl.GetAllVisiteCheckpoints)
          .AddMethod(__Method_GetAllVisiteFilterCheckpoints, serviceImpl.GetAllVisiteFilterCheckpoints)
          .AddMethod(__Method_GetVisiteCheckpointById, serviceImpl.GetVisiteCheckpointById).Build();
    }

    /// <summary>Register service method implementations with a service binder. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RpcCheckpointBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_CheckpointVisit, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(serviceImpl.CheckpointVisit));
      serviceBinder.AddMethod(__Method_InsertCheckpoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(serviceImpl.InsertCheckpoint));
      serviceBinder.AddMethod(__Method_UpdateCheckpoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointResponse>(serviceImpl.UpdateCheckpoint));
      serviceBinder.AddMethod(__Method_DeleteCheckpoint, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointResponse>(serviceImpl.DeleteCheckpoint));
      serviceBinder.AddMethod(__Method_GetCheckpointById, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointRequest>(serviceImpl.GetCheckpointById));
      serviceBinder.AddMethod(__Method_GetAllCheckpoints, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.CheckpointsList>(serviceImpl.GetAllCheckpoints));
      serviceBinder.AddMethod(__Method_GetAllVisiteCheckpoints, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.ResCheckpointLookupModel, global::SOLRITRA.GrpcService.VisiteCheckpointsList>(serviceImpl.GetAllVisiteCheckpoints));
      serviceBinder.AddMethod(__Method_GetAllVisiteFilterCheckpoints, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointVisitRequest, global::SOLRITRA.GrpcService.VisiteCheckpointsList>(serviceImpl.GetAllVisiteFilterCheckpoints));
      serviceBinder.AddMethod(__Method_GetVisiteCheckpointById, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::SOLRITRA.GrpcService.CheckpointRequest, global::SOLRITRA.GrpcService.CheckpointVisitRequest>(serviceImpl.GetVisiteCheckpointById));
    }

  }
}
#endregion
