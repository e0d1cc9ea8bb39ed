/*
 * Gathers static helpers for receipts. The payment factories hand straight to ReceiptBuilder, and
 * the lookups resolve IReceiptingRepository from the caller's service provider on each call. A
 * receipt reference is a 22-character string made of "RCT", a three-digit machine number, the date
 * as yyyyMMdd and an eight-digit receipt number. GenerateReceiptReference builds it,
 * IsValidReceiptReference checks it, and GetReceiptByReferenceAsync parses it back into the
 * composite key that GetReceiptAsync looks up.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Extensions;

using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Builders.Transactions;

public static class Receipting
{
    public static ReceiptBuilder CashPayment(
        int machineNumber,
        string operatorCode
    )
    {
        return ReceiptBuilder.CashPayment(machineNumber, operatorCode);
    }

    public static ReceiptBuilder CardPayment(
        int machineNumber,
        string operatorCode,
        string externalReference
    )
    {
        return ReceiptBuilder.CardPayment(machineNumber, operatorCode, externalReference);
    }

    public static ReceiptBuilder ChequePayment(
        int machineNumber,
        string operatorCode,
        ChequeDetails chequeDetails
    )
    {
        return ReceiptBuilder.ChequePayment(machineNumber, operatorCode, chequeDetails);
    }

    public static ReceiptBuilder BankPayment(
        int machineNumber,
        string operatorCode,
        string? externalReference = null
    )
    {
        return ReceiptBuilder.BankPayment(machineNumber, operatorCode, externalReference);
    }

    public static ReceiptBuilder OnlinePayment(
        int machineNumber,
        string operatorCode,
        string? externalReference = null
    )
    {
        return ReceiptBuilder.OnlinePayment(machineNumber, operatorCode, externalReference);
    }

    public static async Task<Receipt?> GetReceiptAsync(
        int machineNumber,
        int receiptNumber,
        DateTime receiptDate,
        IServiceProvider serviceProvider,
        decimal? accountNumber = null,
        CancellationToken cancellationToken = default
    )
    {
        var repository = serviceProvider.GetRequiredService<global::Telvonex.Dalrofen.Modules.Receipting.Persistence.IReceiptingRepository>();
        // A null account number reaches the repository as zero, so callers that pass no account,
        // such as GetReceiptByReferenceAsync, always look up with zero.
        return await repository.GetByCompositeKeyAsync(machineNumber, receiptNumber, receiptDate, accountNumber ?? 0m);
    }

    public static async Task<Receipt?> GetReceiptByRrnAsync(
        string rrn,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default
    )
    {
        // A blank or whitespace reference returns null without resolving the repository.
        if (string.IsNullOrWhiteSpace(rrn))
            return null;

        var repository = serviceProvider.GetRequiredService<global::Telvonex.Dalrofen.Modules.Receipting.Persistence.IReceiptingRepository>();
        return await repository.GetByRrnAsync(rrn);
    }

    public static async Task<Receipt?> GetReceiptByPaymentReferenceAsync(
        string paymentProviderReference,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default
    )
    {
        if (string.IsNullOrWhiteSpace(paymentProviderReference))
            return null;

        var repository = serviceProvider.GetRequiredService<global::Telvonex.Dalrofen.Modules.Receipting.Persistence.IReceiptingRepository>();
        return await repository.GetByPaymentProviderReferenceAsync(paymentProviderReference);
    }

    public static async Task<Receipt?> GetReceiptByReferenceAsync(
        string receiptReference,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default
    )
    {
        // Rejects anything not shaped like a generated reference before parsing, so the fixed
        // offsets below never run past the end of the string.
        if (string.IsNullOrWhiteSpace(receiptReference) ||
            receiptReference.Length != 22 ||
            !receiptReference.StartsWith("RCT"))
            return null;

        // Slices the fields at fixed offsets: characters 3 to 5 hold the machine number, 6 to 13
        // the date and 14 to 21 the receipt number. A field that fails to parse gives null rather
        // than an exception.
        if (!int.TryParse(receiptReference.AsSpan(3, 3), out var machineNumber) ||
            !DateTime.TryParseExact(receiptReference.Substring(6, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var receiptDate) ||
            !int.TryParse(receiptReference.AsSpan(14, 8), out var receiptNumber))
            return null;

        return await GetReceiptAsync(machineNumber, receiptNumber, receiptDate, serviceProvider, cancellationToken: cancellationToken);
    }

    public static string GenerateReceiptReference(
        int machineNumber,
        DateTime receiptDate,
        int receiptNumber
    )
    {
        // Pads the machine number to three digits and the receipt number to eight, so machine 7
        // and receipt 42 give "RCT007", then the date, then "00000042". Numbers wider than their
        // fields push the string past 22 characters, and IsValidReceiptReference and
        // GetReceiptByReferenceAsync both reject that.
        return $"RCT{machineNumber:D3}{receiptDate:yyyyMMdd}{receiptNumber:D8}";
    }

    public static decimal CalculateChange(
        decimal totalAmount,
        decimal tenderedAmount
    )
    {
        // Never negative: tendering 50 against 42.50 gives 7.50, while tendering 40 gives 0 rather
        // than -2.50.
        return Math.Max(0, tenderedAmount - totalAmount);
    }

    public static bool IsValidReceiptReference(string receiptReference)
    {
        if (string.IsNullOrWhiteSpace(receiptReference))
            return false;

        if (receiptReference.Length != 22 || !receiptReference.StartsWith("RCT"))
            return false;

        // Applies the same length, prefix and field parsing as GetReceiptByReferenceAsync, so a
        // reference that passes here parses there into a key, and this check never touches the
        // repository.
        return int.TryParse(receiptReference.AsSpan(3, 3), out _) &&
               DateTime.TryParseExact(receiptReference.Substring(6, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out _) &&
               int.TryParse(receiptReference.AsSpan(14, 8), out _);
    }
}
