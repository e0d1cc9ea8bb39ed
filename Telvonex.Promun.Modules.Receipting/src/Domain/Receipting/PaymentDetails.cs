using System;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Immutable snapshot of how the payment tendered was made.
    /// </summary>
    internal record PaymentDetails
    {
        /// <summary>Payment type, e.g. CHEQUE.</summary>
        public string PayType { get; init; } = string.Empty;

        /// <summary>Amount tendered by the payer.</summary>
        public decimal AmountTendered { get; init; }

        /// <summary>Cheque drawer/bank name (required when PayType = CHEQUE).</summary>
        public string? ChequeDrawer { get; init; }

        /// <summary>Cheque bank code / branch code (required when PayType = CHEQUE).</summary>
        public string? ChequeBankCode { get; init; }

        /// <summary>Cheque number (required when PayType = CHEQUE).</summary>
        public string? ChequeNumber { get; init; }

        /// <summary>Cheque date (required when PayType = CHEQUE).</summary>
        public DateTime? ChequeDate { get; init; }

        /// <summary>
        /// Returns true when required cheque fields are populated for a cheque payment.
        /// </summary>
        public bool HasValidChequeDetails() =>
            PayType != "CHEQUE" ||
            (!string.IsNullOrWhiteSpace(ChequeDrawer) &&
             !string.IsNullOrWhiteSpace(ChequeBankCode) &&
             !string.IsNullOrWhiteSpace(ChequeNumber) &&
             ChequeDate.HasValue);

        /// <summary>
        /// Returns true when the cheque date is not more than 6 months in the past
        /// and not in the future for a cheque payment.
        /// </summary>
        public bool HasValidChequeDate() =>
            PayType != "CHEQUE" ||
            !ChequeDate.HasValue ||
            (ChequeDate.Value <= DateTime.Today &&
             ChequeDate.Value >= DateTime.Today.AddMonths(-6));
    }
}
