using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByReceiptId;

/// <summary>
/// Handler for retrieving a receipt by ReceiptId.
/// </summary>
internal class GetReceiptByReceiptIdHandler : IHandler<GetReceiptByReceiptIdQuery, GetReceiptByReceiptIdResponse>
{
    private readonly IReceiptingRepository _repository;

    /// <summary>
    /// Initializes a new instance of the <see cref="GetReceiptByReceiptIdHandler"/> class.
    /// </summary>
    public GetReceiptByReceiptIdHandler(IReceiptingRepository repository)
    {
        // Null is rejected at construction, so a missing dependency fails when the handler is
        // built rather than on the first request.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    /// <summary>
    /// Handles the retrieval request.
    /// </summary>
    public async Task<GetReceiptByReceiptIdResponse> HandleAsync(
        GetReceiptByReceiptIdQuery request,
        CancellationToken cancellationToken = default)
    {
        // The repository result is passed through unchanged; this handler adds no not-found check
        // of its own.
        var receipt = await _repository.GetByReceiptIdAsync(request.ReceiptId);
        return new GetReceiptByReceiptIdResponse(receipt);
    }
}
