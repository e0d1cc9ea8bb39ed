namespace Telvonex.Dalrofen.Modules.Receipting.Features.GetReceiptByCompositeKey;

/// <summary>
/// Query to retrieve a receipt by its composite key (MachineNumber, ReceiptNumber, ReceiptDate, Account).
/// </summary>
internal record GetReceiptByCompositeKeyQuery(
    int MachineNumber,
    int ReceiptNumber,
    DateTime ReceiptDate,
    decimal Account);
