using Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.MeterReading.Extensions;

/// <summary>
/// Static factory class providing consistent entry points for the MeterReading module builders.
/// </summary>
/// <remarks>
/// The query helpers resolve the <see cref="MeterReadingClient"/> from the supplied service provider.
/// </remarks>
public static class MeterReading
{
    /// <summary>
    /// Entry point for submitting a meter reading through the builder pattern.
    /// </summary>
    public static MeterReadingSubmissionBuilder Submit() => new();

    /// <summary>
    /// Entry point for submitting multiple meter readings for bulk operations.
    /// </summary>
    public static BulkMeterReadingSubmissionBuilder BulkSubmit() => new();

    /// <summary>
    /// Checks if an account can accept meter readings.
    /// </summary>
    public static async Task<bool> CanAcceptReadingsAsync(string accountNumber, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Resolved on every call rather than cached, so each helper uses whatever
        // MeterReadingClient registration the supplied provider holds; throws if none is
        // registered.
        var client = serviceProvider.GetRequiredService<MeterReadingClient>();
        var account = await client.GetAccountDetailsAsync(accountNumber, cancellationToken);
        // A null account counts as unable to accept readings, so callers cannot tell an unknown
        // account from a blocked one.
        return account?.CanAcceptReadings ?? false;
    }

    /// <summary>
    /// Gets account details.
    /// </summary>
    public static async Task<ConsumerAccount?> GetAccountAsync(string accountNumber, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Returns null unchanged when the account is not found; no exception is raised here.
        var client = serviceProvider.GetRequiredService<MeterReadingClient>();
        return await client.GetAccountDetailsAsync(accountNumber, cancellationToken);
    }

    /// <summary>
    /// Gets meters for an account.
    /// </summary>
    public static async Task<List<Meter>> GetMetersForAccountAsync(string accountNumber, IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Failed lookups are reduced to an empty list, so an error and an account with no meters
        // look the same to the caller.
        var client = serviceProvider.GetRequiredService<MeterReadingClient>();
        var response = await client.GetMetersAsync(accountNumber, cancellationToken);
        return response.IsSuccess ? response.Meters : [];
    }

    /// <summary>
    /// Gets the recent readings for a meter.
    /// </summary>
    public static async Task<List<Domain.MeterReading.MeterReading>> GetRecentReadingsAsync(
        string accountNumber,
        string meterNumber,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // As with meters, a failed fetch yields an empty list and the error message is dropped.
        var client = serviceProvider.GetRequiredService<MeterReadingClient>();
        var response = await client.GetRecentReadingsAsync(accountNumber, meterNumber, cancellationToken);
        return response.IsSuccess ? response.Readings : [];
    }

    /// <summary>
    /// Calculate consumption from two readings.
    /// </summary>
    public static decimal CalculateConsumption(decimal previousReading, decimal newReading)
        => Meter.CalculateConsumption(previousReading, newReading, default);
}
