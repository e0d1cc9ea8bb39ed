using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByRrn;

/// <summary>
/// Response containing the retrieved receipt.
/// </summary>
internal record GetReceiptByRrnResponse(Receipt Receipt);
