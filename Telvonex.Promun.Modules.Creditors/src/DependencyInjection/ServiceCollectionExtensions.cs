/*
 * Registers the creditors module's business-rules, repository, validation, allocation and
 * calculation services, plus its feature handlers, with the dependency injection container.
 * Everything is scoped, so one instance is shared within a scope. Handlers are registered by
 * concrete type, so callers resolve them by class rather than through an interface.
 */
using Telvonex.Dalrofen.Modules.Creditors.Configuration;
using Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;
using Telvonex.Dalrofen.Modules.Creditors.Features.CreateBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.FinalizeBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.GetBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.GetPurchaseOrderTypes;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBanks;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBatches;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBranches;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchCreditors;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchGoodsReceivedNotes;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchPurchaseOrders;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;
using Telvonex.Dalrofen.Modules.Creditors.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace Telvonex.Dalrofen.Modules.Creditors.DependencyInjection;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Handlers can only be resolved from a provider built after this has run. Calling it twice
    /// adds duplicate registrations, and single resolution then picks the last one.
    /// </summary>
    public static IServiceCollection AddCreditorsModule(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        // Configuration
        services.AddScoped<IBusinessRulesService, BusinessRulesService>();

        // Repositories
        services.AddScoped<ILookupsRepository, LookupsRepository>();
        // Scoped lifetime means services resolved in the same scope receive the same repository
        // instances.
        services.AddScoped<IBatchRepository, BatchRepository>();
        services.AddScoped<ITransactionRepository, TransactionRepository>();
        services.AddScoped<IPurchaseOrderRepository, PurchaseOrderRepository>();
        services.AddScoped<IAllocationRepository, AllocationRepository>();

        // Validation Services
        services.AddScoped<IBatchValidationService, BatchValidationService>();
        services.AddScoped<ITransactionValidationService, TransactionValidationService>();
        services.AddScoped<IPurchaseOrderValidationService, PurchaseOrderValidationService>();
        services.AddScoped<IAllocationService, AllocationService>();

        // Calculation Services
        services.AddScoped<ICalculationService, CalculationService>();

        // Handlers
        services.AddScoped<SearchBatchesHandler>();
        services.AddScoped<SearchBranchesHandler>();
        services.AddScoped<SearchBanksHandler>();
        services.AddScoped<SearchCreditorsHandler>();
        services.AddScoped<GetPurchaseOrderTypesHandler>();
        services.AddScoped<SearchPurchaseOrdersHandler>();
        services.AddScoped<SearchGoodsReceivedNotesHandler>();
        services.AddScoped<CreateBatchHandler>();
        services.AddScoped<GetBatchHandler>();
        services.AddScoped<FinalizeBatchHandler>();
        // CreditorTransactionBuilder.ExecuteAsync resolves this handler by concrete type with
        // GetRequiredService, so removing this registration makes that call throw.
        services.AddScoped<AddTransactionHandler>();

        // Returning the same collection lets the host chain further registrations.
        return services;
    }
}
