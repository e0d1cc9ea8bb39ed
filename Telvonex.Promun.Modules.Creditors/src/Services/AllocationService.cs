/*
 * Turns the lines of one purchase order into GL allocation rows for a creditor transaction. The
 * repository supplies the order lines. Each line with something left to allocate becomes one
 * CreditorAllocation, carrying the caller's company, batch and transaction numbers plus the line's
 * GL account and costing fields.
 */
using Telvonex.Dalrofen.Modules.Creditors.Persistence;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Services;

/// <summary>
/// Allocation service implementation for Creditors.
/// </summary>
internal class AllocationService : IAllocationService
{
    private readonly IPurchaseOrderRepository _poRepository;

    /// <summary>
    /// Initializes a new instance of the AllocationService class.
    /// </summary>
    public AllocationService(IPurchaseOrderRepository poRepository)
    {
        _poRepository = poRepository ?? throw new ArgumentNullException(nameof(poRepository));
    }

    /// <inheritdoc />
    public async Task<List<CreditorAllocation>> DeriveAllocationsFromPurchaseOrderAsync(
        int company,
        int batchNumber,
        int transactionNumber,
        decimal creditorAccount,
        string batchType,
        int orderNumber,
        string orderType,
        CancellationToken cancellationToken = default)
    {
        // The match ignores case, so "CreditNote" and "creditnote" both select credit-note mode;
        // batchType must not be null or ToUpperInvariant throws.
        var isCreditNote = batchType.ToUpperInvariant() == "CREDITNOTE";
        
        // Fetch lines from the purchase order
        var poLines = await _poRepository.GetPurchaseOrderDetailsAsync(orderNumber, orderType, cancellationToken);
        
        var allocations = new List<CreditorAllocation>();
        // Sequence numbers start at 1 and rise only for lines that are kept, so skipped lines
        // leave no gaps in the numbering.
        var seqNum = 1;

        foreach (var poLine in poLines)
        {
            var balanceLeftOnOrder = poLine.OriginalAmount - poLine.InvoicedAmount;
            // An invoice takes what is still open and a credit note reverses what was already
            // invoiced: with OriginalAmount 1000 and InvoicedAmount 400, an invoice allocates 600
            // and a credit note 400. Quantity follows the same split, so Quantity 10 with
            // InvoicedQuantity 4 gives 6 or 4.
            var lineAmount = isCreditNote ? poLine.InvoicedAmount : balanceLeftOnOrder;
            var lineQty = isCreditNote ? poLine.InvoicedQuantity : poLine.Quantity - poLine.InvoicedQuantity;

            // Skip lines with no remaining amount, except for credit notes which should reverse the prior invoice.
            if (lineAmount <= 0 && !isCreditNote)
                continue;

            var gl = new CreditorAllocation
            {
                Company = company,
                BatchNumber = batchNumber,
                TransactionNumber = transactionNumber,
                GeneralLedgerAccount = poLine.AllocationNumber,   // purchase order GL allocation
                Amount = lineAmount,
                Quantity = lineQty,
                Description = $"ACC#{creditorAccount} {poLine.Description}",
                SequenceNumber = seqNum++,
                Fund = poLine.Fund,
                Function = poLine.Function,
                Item = poLine.Item,
                Project = poLine.Project,
                Region = poLine.Region,
                Costing = poLine.Costing
            };
            allocations.Add(gl);
        }

        // An order with no lines, or an invoice batch whose order lines are all fully invoiced,
        // yields an empty list.
        return allocations;
    }
}
