#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Telvonex.Dalrofen.GrpcService.Creditors {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  // service telvonex.promun.creditors.CreditorsService
  public static partial class CreditorsService
  {
    static readonly string __ServiceName = "telvonex.promun.creditors.CreditorsService";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest> __Marshaller_telvonex_promun_creditors_CreateBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse> __Marshaller_telvonex_promun_creditors_BatchResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest> __Marshaller_telvonex_promun_creditors_GetBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest> __Marshaller_telvonex_promun_creditors_FinalizeBatchRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse> __Marshaller_telvonex_promun_creditors_FinalizeBatchResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest> __Marshaller_telvonex_promun_creditors_SearchBatchesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse> __Marshaller_telvonex_promun_creditors_SearchBatchesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest> __Marshaller_telvonex_promun_creditors_AddTransactionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse> __Marshaller_telvonex_promun_creditors_TransactionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest> __Marshaller_telvonex_promun_creditors_SearchCreditorsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse> __Marshaller_telvonex_promun_creditors_SearchCreditorsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest> __Marshaller_telvonex_promun_creditors_GetBanksRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse> __Marshaller_telvonex_promun_creditors_GetBanksResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest> __Marshaller_telvonex_promun_creditors_GetBranchesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse> __Marshaller_telvonex_promun_creditors_GetBranchesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest> __Marshaller_telvonex_promun_creditors_GetPurchaseOrderTypesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse> __Marshaller_telvonex_promun_creditors_GetPurchaseOrderTypesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest> __Marshaller_telvonex_promun_creditors_SearchPurchaseOrdersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse> __Marshaller_telvonex_promun_creditors_SearchPurchaseOrdersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse> __Method_CreateBatch = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateBatch",
        __Marshaller_telvonex_promun_creditors_CreateBatchRequest,
        __Marshaller_telvonex_promun_creditors_BatchResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse> __Method_GetBatch = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBatch",
        __Marshaller_telvonex_promun_creditors_GetBatchRequest,
        __Marshaller_telvonex_promun_creditors_BatchResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse> __Method_FinalizeBatch = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeBatch",
        __Marshaller_telvonex_promun_creditors_FinalizeBatchRequest,
        __Marshaller_telvonex_promun_creditors_FinalizeBatchResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse> __Method_SearchBatches = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SearchBatches",
        __Marshaller_telvonex_promun_creditors_SearchBatchesRequest,
        __Marshaller_telvonex_promun_creditors_SearchBatchesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse> __Method_AddTransaction = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTransaction",
        __Marshaller_telvonex_promun_creditors_AddTransactionRequest,
        __Marshaller_telvonex_promun_creditors_TransactionResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse> __Method_SearchCreditors = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SearchCreditors",
        __Marshaller_telvonex_promun_creditors_SearchCreditorsRequest,
        __Marshaller_telvonex_promun_creditors_SearchCreditorsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse> __Method_GetBanks = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBanks",
        __Marshaller_telvonex_promun_creditors_GetBanksRequest,
        __Marshaller_telvonex_promun_creditors_GetBanksResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse> __Method_GetBranches = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranches",
        __Marshaller_telvonex_promun_creditors_GetBranchesRequest,
        __Marshaller_telvonex_promun_creditors_GetBranchesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse> __Method_GetPurchaseOrderTypes = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPurchaseOrderTypes",
        __Marshaller_telvonex_promun_creditors_GetPurchaseOrderTypesRequest,
        __Marshaller_telvonex_promun_creditors_GetPurchaseOrderTypesResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse> __Method_SearchPurchaseOrders = new grpc::Method<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SearchPurchaseOrders",
        __Marshaller_telvonex_promun_creditors_SearchPurchaseOrdersRequest,
        __Marshaller_telvonex_promun_creditors_SearchPurchaseOrdersResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Telvonex.Dalrofen.GrpcService.Creditors.CreditorsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of CreditorsService</summary>
    [grpc::BindServiceMethod(typeof(CreditorsService), "BindService")]
    public abstract partial class CreditorsServiceBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse> CreateBatch(global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse> GetBatch(global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse> FinalizeBatch(global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse> SearchBatches(global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse> AddTransaction(global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse> SearchCreditors(global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse> GetBanks(global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse> GetBranches(global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse> GetPurchaseOrderTypes(global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse> SearchPurchaseOrders(global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(CreditorsServiceBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreateBatch, serviceImpl.CreateBatch)
          .AddMethod(__Method_GetBatch, serviceImpl.GetBatch)
          .AddMethod(__Method_FinalizeBatch, serviceImpl.FinalizeBatch)
          .AddMethod(__Method_SearchBatches, serviceImpl.SearchBatches)
          .AddMethod(__Method_AddTransaction, serviceImpl.AddTransaction)
          .AddMethod(__Method_SearchCreditors, serviceImpl.SearchCreditors)
          .AddMethod(__Method_GetBanks, serviceImpl.GetBanks)
          .AddMethod(__Method_GetBranches, serviceImpl.GetBranches)
          .AddMethod(__Method_GetPurchaseOrderTypes, serviceImpl.GetPurchaseOrderTypes)
          .AddMethod(__Method_SearchPurchaseOrders, serviceImpl.SearchPurchaseOrders).Build();
    }

    /// <summary>Register the method handlers using a builder on the given ServiceBinderBase.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, CreditorsServiceBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_CreateBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.CreateBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse>(serviceImpl.CreateBatch));
      serviceBinder.AddMethod(__Method_GetBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.BatchResponse>(serviceImpl.GetBatch));
      serviceBinder.AddMethod(__Method_FinalizeBatch, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.FinalizeBatchResponse>(serviceImpl.FinalizeBatch));
      serviceBinder.AddMethod(__Method_SearchBatches, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchBatchesResponse>(serviceImpl.SearchBatches));
      serviceBinder.AddMethod(__Method_AddTransaction, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.AddTransactionRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.TransactionResponse>(serviceImpl.AddTransaction));
      serviceBinder.AddMethod(__Method_SearchCreditors, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchCreditorsResponse>(serviceImpl.SearchCreditors));
      serviceBinder.AddMethod(__Method_GetBanks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBanksResponse>(serviceImpl.GetBanks));
      serviceBinder.AddMethod(__Method_GetBranches, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetBranchesResponse>(serviceImpl.GetBranches));
      serviceBinder.AddMethod(__Method_GetPurchaseOrderTypes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.GetPurchaseOrderTypesResponse>(serviceImpl.GetPurchaseOrderTypes));
      serviceBinder.AddMethod(__Method_SearchPurchaseOrders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersRequest, global::Telvonex.Dalrofen.GrpcService.Creditors.SearchPurchaseOrdersResponse>(serviceImpl.SearchPurchaseOrders));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Required by gRPC")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1859:Change return type to concrete type for better performance", Justification = "Required by gRPC")]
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
  }
}
#endregion
