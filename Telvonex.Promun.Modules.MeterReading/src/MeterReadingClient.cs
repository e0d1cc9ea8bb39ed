/*
 * Read-only entry points that accept account numbers as text, parse them with the invariant
 * culture and pass them to the repository or the query handlers. TryParse is shared, but each
 * method treats a bad number differently. Account details short-circuit to null without a query.
 * Meters and recent readings still run their handler, with account number 0.
 */
using System.Globalization;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Features.GetMetersForAccount;
using Telvonex.Dalrofen.Modules.MeterReading.Features.GetRecentReadings;
using Telvonex.Dalrofen.Modules.MeterReading.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.MeterReading;

/// <summary>
/// Query side of the module behind the static MeterReading helpers; account numbers arrive as text.
/// </summary>
internal class MeterReadingClient
{
    private readonly IMeterReadingRepository _repository;
    private readonly IHandler<GetMetersForAccountQuery, GetMetersForAccountResponse> _metersHandler;
    private readonly IHandler<GetRecentReadingsQuery, GetRecentReadingsResponse> _readingsHandler;

    public MeterReadingClient(
        IMeterReadingRepository repository,
        IHandler<GetMetersForAccountQuery, GetMetersForAccountResponse> metersHandler,
        IHandler<GetRecentReadingsQuery, GetRecentReadingsResponse> readingsHandler)
    {
        _repository = repository;
        _metersHandler = metersHandler;
        _readingsHandler = readingsHandler;
    }

    public async Task<ConsumerAccount?> GetAccountDetailsAsync(string accountNumber, CancellationToken cancellationToken = default)
        => TryParse(accountNumber) is { } number and > 0 ? await _repository.GetConsumerAccountAsync(number, cancellationToken) : null;

    public Task<GetMetersForAccountResponse> GetMetersAsync(string accountNumber, CancellationToken cancellationToken = default)
        => _metersHandler.HandleAsync(new GetMetersForAccountQuery { AccountNumber = TryParse(accountNumber) ?? 0 }, cancellationToken);

    public Task<GetRecentReadingsResponse> GetRecentReadingsAsync(string accountNumber, string meterNumber, CancellationToken cancellationToken = default)
        => _readingsHandler.HandleAsync(new GetRecentReadingsQuery { AccountNumber = TryParse(accountNumber) ?? 0, MeterNumber = meterNumber }, cancellationToken);

    /// <summary>
    /// NumberStyles.Number accepts surrounding spaces, a sign, group separators and a decimal
    /// point, so "1,234" parses as 1234.
    /// </summary>
    private static decimal? TryParse(string accountNumber)
        => decimal.TryParse(accountNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;
}
