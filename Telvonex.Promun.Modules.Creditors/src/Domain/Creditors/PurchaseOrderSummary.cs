namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>
/// Summary of a purchase order for list display
/// </summary>
public record PurchaseOrderSummary
{
    /// <summary>
    /// Order number (sch_no)
    /// </summary>
    public required int OrderNumber { get; init; }

    /// <summary>
    /// Order type code (sch_sts)
    /// </summary>
    public required string OrderType { get; init; }

    /// <summary>
    /// Description (sch_des)
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Order date (sch_dte)
    /// </summary>
    public required DateTime OrderDate { get; init; }

    /// <summary>
    /// Order total amount (sch_ctt)
    /// </summary>
    public required decimal OrderTotal { get; init; }

    /// <summary>
    /// Debtor name from linked debtor record (sch_db2)
    /// </summary>
    public string? DebtorName { get; init; }
}
