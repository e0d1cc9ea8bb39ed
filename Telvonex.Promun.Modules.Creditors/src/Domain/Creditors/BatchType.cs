namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Creditors batch type; the values are the codes stored in crdtcf."type" (see CreateBatchHandler).
/// </summary>
public enum BatchType
{
    Invoice = 1,
    CreditNote = 2,
    Journal = 3,
    Payment = 4,
    Discount = 5
}
