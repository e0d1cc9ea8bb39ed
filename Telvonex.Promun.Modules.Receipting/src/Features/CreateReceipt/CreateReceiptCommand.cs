using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.CreateReceipt;

/// <summary>
/// Command to create a new receipt.
/// </summary>
internal record CreateReceiptCommand(Receipt Receipt)
{
    /// <summary>
    /// Validates that the command has all required data.
    ///
    /// Card, EFT/EBT and online payment types require an RRN; other payment types do not.
    ///
    /// The <c>OperatorCode</c> must be at most 3 characters long, matching the
    /// <c>munthf.login-code varchar(3)</c> column.
    /// </summary>
    /// <exception cref="ArgumentNullException">Thrown when Receipt is null.</exception>
    /// <exception cref="ArgumentException">Thrown when the command has invalid data.</exception>
    public void Validate()
    {
        // The null check comes first because every later check dereferences Receipt.
        if (Receipt == null)
        {
            throw new ArgumentNullException(nameof(Receipt));
        }

        // A whitespace-only RRN counts as missing; types outside RequiresRrn pass with any RRN,
        // including none.
        if (RequiresRrn(Receipt.PaymentType) && string.IsNullOrWhiteSpace(Receipt.Rrn))
        {
            throw new ArgumentException(
                $"RRN is required for {Receipt.PaymentType} payments (supplied by the external processor)",
                nameof(Receipt));
        }

        // Null or empty codes are allowed; only length is checked, so "AB" passes and "ABCD"
        // fails.
        if (!string.IsNullOrEmpty(Receipt.OperatorCode) && Receipt.OperatorCode.Length > 3)
        {
            throw new ArgumentException(
                $"Operator code must be 3 characters or fewer (munthf.login-code is varchar(3)), got '{Receipt.OperatorCode}'",
                nameof(Receipt));
        }

        // Null Lines is rejected the same way as an empty list.
        if (Receipt.Lines == null || Receipt.Lines.Count == 0)
        {
            throw new ArgumentException("Receipt must have at least one line", nameof(Receipt));
        }

        // Zero is rejected as well as negatives: 0.00 fails, 0.01 passes.
        if (Receipt.AmountTendered <= 0)
        {
            throw new ArgumentException("Amount tendered must be greater than 0", nameof(Receipt));
        }
    }

    /// <summary>
    /// Returns whether the given payment type must carry an RRN.
    /// </summary>
    private static bool RequiresRrn(PaymentType paymentType) => paymentType switch
    {
        PaymentType.CreditCard => true,
        PaymentType.DebitCard => true,
        PaymentType.EbtCardPayment => true,
        PaymentType.OnlinePayment => true,
        _ => false,
    };
}
