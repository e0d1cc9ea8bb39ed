/*
 * Registers the debtors module's services with the dependency-injection container in one call.
 * Repositories, calculators, statement services and the feature handlers are scoped, so each scope
 * gets its own instance. The statement configuration and the two caches are singletons shared by
 * all scopes. A hosted service is added next to the billing-periods cache. The handlers are
 * registered by their concrete types so that the request builders can resolve them directly.
 */
using Telvonex.Dalrofen.Modules.Debtors.Configuration;
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateInvoice;
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;
using Telvonex.Dalrofen.Modules.Debtors.Features.StreamDebtorBalances;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Telvonex.Dalrofen.Modules.Debtors.Services.Statements;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Telvonex.Dalrofen.Modules.Debtors.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDebtorsModule(
        this IServiceCollection services,
        IConfiguration configuration)
    {
        // A ready-made instance is registered, so every consumer of IStatementConfiguration shares
        // one object that holds the class defaults.
        services.AddSingleton<IStatementConfiguration>(new StatementConfiguration());

        services.AddScoped<IConsumerRepository, ConsumerRepository>();
        services.AddScoped<ITransactionRepository, TransactionRepository>();
        services.AddScoped<IConfigurationRepository, ConfigurationRepository>();
        // TryAddScoped adds this only if no IDebtorsCurrencyContextProvider is registered yet, so
        // a host that registers its own provider before calling AddDebtorsModule keeps it.
        services.TryAddScoped<IDebtorsCurrencyContextProvider, DebtorsCurrencyContextProvider>();
        services.AddScoped<IReceiptRepository, ReceiptRepository>();
        services.AddScoped<IInvoiceRepository, InvoiceRepository>();
        services.AddScoped<IAttorneyRepository, AttorneyRepository>();
        services.AddScoped<IAgeAnalysisCalculator, AgeAnalysisCalculator>();

        services.AddScoped<IBalanceCalculator, BalanceCalculator>();
        services.AddScoped<ITransactionParser, TransactionParser>();
        services.AddScoped<IStatementFilterService, StatementFilterService>();
        services.AddScoped<IEnquiryService, EnquiryService>();
        services.AddScoped<IStatementBatchProcessor, StatementBatchProcessor>();

        // Singletons live as long as the container, so whatever these caches hold is shared across
        // all scopes and requests.
        services.AddSingleton<ITransactionDescriptionCache, TransactionDescriptionCache>();
        services.AddSingleton<IBillingPeriodsCache, BillingPeriodsCache>();

        // The generic host starts and stops this service together with the application.
        services.AddHostedService<BillingPeriodsCacheWarmerService>();

        // These are registered by concrete type, with no interface, because
        // StatementRequestBuilder and InvoiceRequestBuilder resolve them with GetRequiredService,
        // which throws if the registration is missing.
        services.AddScoped<GenerateStatementsHandler>();
        services.AddScoped<GenerateInvoiceHandler>();
        services.AddScoped<StreamDebtorBalancesHandler>();

        // Returns the same collection so that further registrations can be chained.
        return services;
    }

}
