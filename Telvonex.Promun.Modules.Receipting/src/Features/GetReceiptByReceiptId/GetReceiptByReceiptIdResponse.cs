using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByReceiptId;

/// <summary>
/// Response containing the retrieved receipt.
/// </summary>
internal record GetReceiptByReceiptIdResponse(Receipt Receipt);
