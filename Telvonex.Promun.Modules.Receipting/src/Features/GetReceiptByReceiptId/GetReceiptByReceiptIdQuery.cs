namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByReceiptId;

/// <summary>
/// Query to retrieve a receipt by ReceiptId.
/// </summary>
internal record GetReceiptByReceiptIdQuery(string ReceiptId);
