using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByCompositeKey;

/// <summary>
/// Handler for retrieving a receipt by its composite key.
/// </summary>
internal class GetReceiptByCompositeKeyHandler : IHandler<GetReceiptByCompositeKeyQuery, GetReceiptByCompositeKeyResponse>
{
    private readonly IReceiptingRepository _repository;

    /// <summary>
    /// Initializes a new instance of the <see cref="GetReceiptByCompositeKeyHandler"/> class.
    /// </summary>
    public GetReceiptByCompositeKeyHandler(IReceiptingRepository repository)
    {
        // Null is rejected at construction, so a missing dependency fails when the handler is
        // built.
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    /// <summary>
    /// Handles the retrieval request.
    /// </summary>
    public async Task<GetReceiptByCompositeKeyResponse> HandleAsync(
        GetReceiptByCompositeKeyQuery request,
        CancellationToken cancellationToken = default)
    {
        // Checked once before the lookup; the token is not passed to the repository.
        cancellationToken.ThrowIfCancellationRequested();

        // The four key parts go through unchanged, so ReceiptDate keeps any time of day it
        // carries.
        var receipt = await _repository.GetByCompositeKeyAsync(
            request.MachineNumber,
            request.ReceiptNumber,
            request.ReceiptDate,
            request.Account);

        return new GetReceiptByCompositeKeyResponse(receipt);
    }
}
