/*
 * Looks up one receipt by RRN: the handler asks the injected repository for it and wraps the
 * result, unchanged, in the response.
 */
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByRrn;

internal class GetReceiptByRrnHandler : IHandler<GetReceiptByRrnQuery, GetReceiptByRrnResponse>
{
    private readonly IReceiptingRepository _repository;

    public GetReceiptByRrnHandler(IReceiptingRepository repository)
    {
        // A null repository fails at construction, not later on the first query.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    public async Task<GetReceiptByRrnResponse> HandleAsync(
        GetReceiptByRrnQuery request,
        CancellationToken cancellationToken = default)
    {
        var receipt = await _repository.GetByRrnAsync(request.Rrn);
        return new GetReceiptByRrnResponse(receipt);
    }
}
