namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByRrn;

/// <summary>
/// Query to retrieve a receipt by RRN.
/// </summary>
internal record GetReceiptByRrnQuery(string Rrn);
