/*
 * Registers the HumanResources module with a dependency injection container in one startup call. A
 * single HumanResourcesConfiguration is built with its defaults and shared for the application's
 * lifetime, so IsEnabled reports true. The repository and every handler are scoped, giving one
 * instance per scope. Most handlers are mapped through the generic IHandler interface, keyed by a
 * request type and a response type. A caller resolves IHandler of that pair and receives the
 * matching class. The three streaming handlers are registered only as concrete classes.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Configuration;
using Telvonex.Dalrofen.Modules.HumanResources.Features.AddFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.DeleteFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetContractHistory;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetCurrentFinancials;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByCode;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByIdNumber;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeMovements;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByDepartment;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByMajorCode;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialHistory;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItemDetail;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItems;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetLeaveBalances;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetMajorCodes;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPayslip;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPost;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPosts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetVacantPosts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.SearchEmployees;
using Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.StreamEmployees;
using Telvonex.Dalrofen.Modules.HumanResources.Features.UpdateFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.HumanResources.DependencyInjection;

/// <summary>
/// Call AddHumanResourcesModule once, before the service provider is built. A second call adds
/// duplicate descriptors, and single resolution then returns the last one registered.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers the HumanResources module and all its dependencies.
    /// </summary>
    public static IServiceCollection AddHumanResourcesModule(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        // Register configuration
        services.AddSingleton<IHumanResourcesConfiguration>(
            new HumanResourcesConfiguration());

        // Register repository
        services.AddScoped<IHumanResourcesRepository, HumanResourcesRepository>();

        // Register handlers
        services.AddScoped<IHandler<GetEmployeeByCodeQuery, GetEmployeeByCodeResponse>, GetEmployeeByCodeHandler>();
        // Resolve scoped handlers inside a scope such as a web request. Resolved from the root
        // provider, they live as long as the provider, or fail when scope validation is on.
        services.AddScoped<IHandler<GetEmployeeByIdNumberQuery, GetEmployeeByIdNumberResponse>, GetEmployeeByIdNumberHandler>();
        services.AddScoped<IHandler<SearchEmployeesQuery, SearchEmployeesResponse>, SearchEmployeesHandler>();
        // These streaming handlers have no IHandler mapping, so consumers must inject
        // StreamEmployeesHandler and its two siblings by class name.
        services.AddScoped<StreamEmployeesHandler>();
        services.AddScoped<StreamEmployeesByDepartmentHandler>();
        services.AddScoped<StreamEmployeesByMajorCodeHandler>();
        // Each request and response pair is registered once here; a repeated pair would let the
        // later registration win when a single handler is resolved.
        services.AddScoped<IHandler<GetEmployeesByDepartmentQuery, GetEmployeesByDepartmentResponse>, GetEmployeesByDepartmentHandler>();
        services.AddScoped<IHandler<GetLeaveBalancesQuery, GetLeaveBalancesResponse>, GetLeaveBalancesHandler>();
        services.AddScoped<IHandler<GetContractHistoryQuery, GetContractHistoryResponse>, GetContractHistoryHandler>();
        services.AddScoped<IHandler<GetEmployeeMovementsQuery, GetEmployeeMovementsResponse>, GetEmployeeMovementsHandler>();
        services.AddScoped<IHandler<GetPayslipQuery, GetPayslipResponse>, GetPayslipHandler>();
        services.AddScoped<IHandler<GetStandardAmountsQuery, GetStandardAmountsResponse>, GetStandardAmountsHandler>();
        // SetStandardAmountCommand is the only write request among the handlers above, and it uses
        // the same scoped lifetime as the reads.
        services.AddScoped<IHandler<SetStandardAmountCommand, SetStandardAmountResponse>, SetStandardAmountHandler>();
        services.AddScoped<IHandler<GetMajorCodesQuery, GetMajorCodesResponse>, GetMajorCodesHandler>();
        services.AddScoped<IHandler<GetEmployeesByMajorCodeQuery, GetEmployeesByMajorCodeResponse>, GetEmployeesByMajorCodeHandler>();
        services.AddScoped<IHandler<GetCurrentFinancialsQuery, GetCurrentFinancialsResponse>, GetCurrentFinancialsHandler>();
        services.AddScoped<IHandler<GetFinancialHistoryQuery, GetFinancialHistoryResponse>, GetFinancialHistoryHandler>();
        services.AddScoped<IHandler<GetFinancialItemQuery, GetFinancialItemResponse>, GetFinancialItemHandler>();
        services.AddScoped<IHandler<GetPostQuery, GetPostResponse>, GetPostHandler>();
        services.AddScoped<IHandler<GetPostsQuery, GetPostsResponse>, GetPostsHandler>();
        services.AddScoped<IHandler<GetVacantPostsQuery, GetVacantPostsResponse>, GetVacantPostsHandler>();

        // Financial items
        services.AddScoped<IHandler<GetFinancialItemsQuery, GetFinancialItemsResponse>, GetFinancialItemsHandler>();
        services.AddScoped<IHandler<GetFinancialItemDetailQuery, GetFinancialItemDetailResponse>, GetFinancialItemDetailHandler>();
        // Add, update and delete commands are each paired with their own response type, so every
        // write resolves its handler through the same generic interface as the queries.
        services.AddScoped<IHandler<AddFinancialItemCommand, AddFinancialItemResponse>, AddFinancialItemHandler>();
        services.AddScoped<IHandler<UpdateFinancialItemCommand, UpdateFinancialItemResponse>, UpdateFinancialItemHandler>();
        services.AddScoped<IHandler<DeleteFinancialItemCommand, DeleteFinancialItemResponse>, DeleteFinancialItemHandler>();

        // Returning the same collection lets further registrations be chained onto this call.
        return services;
    }
}
