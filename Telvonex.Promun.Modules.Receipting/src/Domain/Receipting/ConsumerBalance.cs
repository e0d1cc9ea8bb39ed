namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Consumer balance record.
    /// </summary>
    internal record ConsumerBalance
    {
        /// <summary>Consumer account number.</summary>
        public decimal AccountNumber { get; init; }

        /// <summary>Balance type code identifying the aging bucket.</summary>
        public int BalanceType { get; init; }

        /// <summary>Total outstanding for this aging bucket.</summary>
        public decimal TotalOutstanding { get; init; }

        /// <summary>Receipt code for accounting entries. Empty string if not set.</summary>
        public string ReceiptCode { get; init; } = string.Empty;
    }
}
