/*
 * Fetches one employee's financial history for one item code by forwarding the query's employee
 * code, item code, reference and optional date range to the repository. It returns the records in
 * a response and logs the filters and the number of records found.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialHistory;

internal class GetFinancialHistoryHandler(
    IHumanResourcesRepository repository,
    ILogger<GetFinancialHistoryHandler> logger)
    : IHandler<GetFinancialHistoryQuery, GetFinancialHistoryResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetFinancialHistoryHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<GetFinancialHistoryResponse> HandleAsync(
        GetFinancialHistoryQuery request,
        CancellationToken cancellationToken = default)
    {
        _logger.LogDebug("Getting financial history for employee: {EmpCode}, itemCode: {ItemCode}, ref: {Reference}, from: {FromDate}, to: {ToDate}",
            request.EmpCode, request.ItemCode, request.Reference, request.FromDate, request.ToDate);

        // The filters are passed through as given, with no checks here. An unset FromDate or
        // ToDate reaches the repository as null, and a FromDate later than ToDate is not rejected.
        var financialHistory = await _repository.GetFinancialHistoryAsync(
            request.EmpCode,
            request.ItemCode,
            request.Reference,
            request.FromDate,
            request.ToDate,
            cancellationToken);

        // The count is logged with both codes, so an empty result can still be matched to the
        // request that produced it.
        _logger.LogDebug("Found {Count} financial history records for employee {EmpCode}, item {ItemCode}",
            financialHistory.Count, request.EmpCode, request.ItemCode);

        return new GetFinancialHistoryResponse(financialHistory);
    }
}
