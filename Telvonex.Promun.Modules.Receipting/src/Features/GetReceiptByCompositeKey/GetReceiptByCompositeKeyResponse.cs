using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByCompositeKey;

/// <summary>
/// Response containing the retrieved receipt.
/// </summary>
internal record GetReceiptByCompositeKeyResponse(Receipt Receipt);
