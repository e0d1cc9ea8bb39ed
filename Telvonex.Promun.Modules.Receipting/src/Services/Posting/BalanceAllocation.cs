/*
 * Holds one balance type's allocated capital, interest, collection fee and VAT amounts, along with
 * the strategy name.
 */
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;


public class BalanceAllocation
{
    public string BalanceType { get; set; } = string.Empty;
    public decimal CapitalAmount { get; set; }
    public decimal InterestAmount { get; set; }
    public decimal CollectionFeeAmount { get; set; }
    public decimal VatAmount { get; set; }
    /// <summary>
    /// VatAmount is not part of this total.
    /// </summary>
    public decimal TotalAmount => CapitalAmount + InterestAmount + CollectionFeeAmount;
    public string Strategy { get; set; } = string.Empty;
}
