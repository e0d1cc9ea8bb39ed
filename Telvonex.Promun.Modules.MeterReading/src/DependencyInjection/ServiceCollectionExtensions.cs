/*
 * Registers the meter reading module's repository, validation service, client and five request
 * handlers with the dependency injection container. Every registration is scoped, so each request
 * scope gets its own instances. AddMeterReadingModule is meant to be called once at startup.
 */
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.MeterReading.Features.GetArchivedHistory;
using Telvonex.Dalrofen.Modules.MeterReading.Features.GetMetersForAccount;
using Telvonex.Dalrofen.Modules.MeterReading.Features.GetRecentReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitBulkMeterReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Features.SubmitMeterReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Modules.MeterReading.Services;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.MeterReading.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddMeterReadingModule(this IServiceCollection services)
    {
        services.AddScoped<IMeterReadingRepository, MeterReadingRepository>();
        services.AddScoped<IMeterReadingValidationService, MeterReadingValidationService>();
        // MeterReadingClient has no interface, so consumers must depend on the concrete class.
        services.AddScoped<MeterReadingClient>();

        // Handlers are keyed by their request and response pair; if a pair were registered twice,
        // single resolution would return the later registration.
        services.AddScoped<IHandler<GetMetersForAccountQuery, GetMetersForAccountResponse>, GetMetersForAccountHandler>();
        services.AddScoped<IHandler<GetRecentReadingsQuery, GetRecentReadingsResponse>, GetRecentReadingsHandler>();
        services.AddScoped<IHandler<GetArchivedHistoryQuery, GetArchivedHistoryResponse>, GetArchivedHistoryHandler>();
        services.AddScoped<IHandler<SubmitMeterReadingsCommand, SubmitMeterReadingsResponse>, SubmitMeterReadingsHandler>();
        services.AddScoped<IHandler<SubmitBulkMeterReadingsCommand, SubmitBulkMeterReadingsResponse>, SubmitBulkMeterReadingsHandler>();
        // Returning the same collection lets further registrations be chained.
        return services;
    }
}
