/*
 * Registers every service the receipting module needs and wires the outbox background processor to
 * its configuration section. Repositories that serve several interfaces are registered once as
 * their concrete class, and each interface resolves that same instance, so within one scope they
 * all share one object. The TryAdd registrations keep any earlier registration of the same
 * service. Call it once at startup with the application's configuration. The outbox options come
 * from the section named by OutboxProcessorOptions.SectionName.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Features.CreateReceipt;
using Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByCompositeKey;
using Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByReceiptId;
using Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByRrn;
using Telvonex.Dalrofen.Modules.Receipting.Features.SyncReceipt;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Events;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services;
using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Services.Orchestration;
using Telvonex.Dalrofen.Modules.Receipting.Services.Posting;
using Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Repositories;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.Receipting.DependencyInjection;

public static class ReceiptingModuleExtensions
{
    /// <summary>Everything the receipting module creates, posts and reports with.</summary>
    public static IServiceCollection AddReceiptingModule(this IServiceCollection services, IConfiguration configuration)
    {
        // Repositories
        services.AddScoped<IReceiptingRepository, ReceiptingRepository>();
        // IncomeRepository is registered as itself first. The three forwarding factories below
        // resolve that scoped instance, so IIncomeRepository, IIncomeCodeValidator and
        // IBalanceTypeValidator return the same object within a scope. Mapping each interface
        // straight to the class would create separate instances instead.
        services.AddScoped<IncomeRepository>();
        services.AddScoped<IIncomeRepository>(sp => sp.GetRequiredService<IncomeRepository>());
        services.AddScoped<IIncomeCodeValidator>(sp => sp.GetRequiredService<IncomeRepository>());
        services.AddScoped<IBalanceTypeValidator>(sp => sp.GetRequiredService<IncomeRepository>());
        services.AddScoped<ICashbookRepository, CashbookRepository>();
        // Same forwarding pattern: IGLPostingRepository and IExpenditureRepository both resolve
        // the one scoped GLPostingRepository.
        services.AddScoped<GLPostingRepository>();
        services.AddScoped<IGLPostingRepository>(sp => sp.GetRequiredService<GLPostingRepository>());
        services.AddScoped<IExpenditureRepository>(sp => sp.GetRequiredService<GLPostingRepository>());
        services.AddScoped<ISagaRepository, SagaRepository>();
        // TryAddScoped adds this repository only when nothing has registered
        // IGeneralLedgerRepository before this call, so an earlier host registration wins.
        services.TryAddScoped<IGeneralLedgerRepository, GeneralLedgerRepository>();

        // Rules and receipt services
        services.AddSingleton<IBusinessRulesService, BusinessRulesService>();
        services.AddScoped<IReceiptValidationService, ReceiptValidationService>();
        services.AddScoped<IFinancialCalculationService, FinancialCalculationService>();
        services.AddSingleton<ITransactionService, TransactionService>();
        services.AddScoped<IAutoAllocationService, AutoAllocationService>();
        services.AddSingleton<IEventPublisher, LoggingEventPublisher>();

        // Handlers
        services.AddScoped<IHandler<CreateReceiptCommand, CreateReceiptResponse>, CreateReceiptHandler>();
        services.AddScoped<IHandler<SyncReceiptCommand, SyncReceiptResponse>, SyncReceiptHandler>();
        services.AddScoped<IHandler<GetReceiptByCompositeKeyQuery, GetReceiptByCompositeKeyResponse>, GetReceiptByCompositeKeyHandler>();
        services.AddScoped<IHandler<GetReceiptByReceiptIdQuery, GetReceiptByReceiptIdResponse>, GetReceiptByReceiptIdHandler>();
        services.AddScoped<IHandler<GetReceiptByRrnQuery, GetReceiptByRrnResponse>, GetReceiptByRrnHandler>();

        // Posting
        services.AddScoped<IReceiptPostingOrchestrator, ReceiptPostingOrchestrator>();
        services.AddScoped<IDebtorPostingService, DebtorPostingService>();
        services.AddScoped<ICashbookPostingService, CashbookPostingService>();
        services.AddScoped<IGeneralLedgerPostingService, GeneralLedgerPostingService>();
        services.AddScoped<IBalanceAllocationEngine, BalanceAllocationEngine>();
        services.AddScoped<IAllocationStrategySelector, AllocationStrategySelector>();
        // Both strategies are registered under IAllocationStrategy. A consumer taking
        // IEnumerable<IAllocationStrategy> receives both in this order, while a single
        // IAllocationStrategy resolves to the last one, RatioAllocationStrategy.
        services.AddScoped<IAllocationStrategy, PriorityListAllocationStrategy>();
        services.AddScoped<IAllocationStrategy, RatioAllocationStrategy>();
        services.AddScoped<ILedgerCurrencyConverter, LedgerCurrencyConverter>();
        services.TryAddScoped<ICurrencyRateRepository, CurrencyRateRepository>();
        services.TryAddScoped<IDebtorsCurrencyContextProvider, DebtorsCurrencyContextProvider>();
        services.AddScoped<IFinancialPeriodService, FinancialPeriodService>();
        services.AddScoped<IReceiptAllocationConfigService, ReceiptAllocationConfigService>();

        // Configuration report
        services.TryAddSingleton(TimeProvider.System);
        services.AddSingleton<IReceiptingConfigurationFactsReader, ReceiptingConfigurationFactsReader>();
        services.AddSingleton<IReceiptingConfigurationReportProvider, ReceiptingConfigurationReportProvider>();
        services.AddHostedService<ReceiptingConfigurationStartupLog>();

        // Outbox: the processor posts the receipts queued in rec
        services.Configure<OutboxProcessorOptions>(configuration.GetSection(OutboxProcessorOptions.SectionName));
        services.AddSingleton<OutboxProcessor>();
        // The factory hands the already-registered singleton to the host, so the hosted instance
        // and any injected OutboxProcessor are one object, and its IsRunning reflects the loop
        // that actually runs. A plain AddHostedService<OutboxProcessor>() would start a separate
        // instance.
        services.AddHostedService(sp => sp.GetRequiredService<OutboxProcessor>());

        return services;
    }
}
