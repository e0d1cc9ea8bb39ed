/*
 * Translates receipt data between the Receipting domain model and the gRPC message types, in both
 * directions. Outgoing, both ToProtoResponse overloads fill a ReceiptResponse, either from a
 * ReceiptResult optionally enriched by the full Receipt or from the Receipt alone. They hand
 * lines, cheques and prepaid tokens to the per-item converters, which use MoneyMapper and
 * TimestampMapper for amounts and dates. Incoming, FromChequeDetails builds a domain cheque from a
 * request message. Domain and proto types that share a name, such as ChequeDetails, are written
 * fully qualified to keep them apart.
 */
using System.Globalization;
using Telvonex.Dalrofen.GrpcService.Common;
using Telvonex.Dalrofen.GrpcService.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using ReceiptLine = Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.ReceiptLine;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps between domain models and proto Receipt messages.
/// </summary>
public static class ReceiptMapper
{
    /// <summary>
    /// Converts a ReceiptResult to proto ReceiptResponse.
    /// </summary>
    public static ReceiptResponse ToProtoResponse(ReceiptResult result, Receipt? receipt = null)
    {
        // The header fields come from the result even when a receipt is also passed. This overload
        // never reads the receipt's own id, numbers, date or status.
        var response = new ReceiptResponse
        {
            ReceiptId = result.ReceiptId,
            MachineNumber = result.MachineNo,
            ReceiptNumber = result.ReceiptNo,
            ReceiptDate = TimestampMapper.ToProto(result.ReceiptDate),
            Status = result.Status
        };

        // Add any warnings from the receipt
        var warnings = receipt?.ValidationWarnings;
        // The property pattern is false for null and for an empty list. No receipt, a null
        // warnings list and zero warnings all leave Warnings empty.
        if (warnings is { Count: > 0 })
        {
            response.Warnings.AddRange(warnings);
        }

        // Without a receipt, the response carries only the header and warnings stay empty; totals,
        // payment details and lines are left unset.
        if (receipt is not null)
        {
            response.OperatorCode = receipt.OperatorCode;
            response.PaymentType = receipt.PaymentType.ToString();
            // All three totals are tagged with the receipt's currency, so the amounts agree with
            // CurrencyCode.
            response.TotalAmount = MoneyMapper.ToProtoMoney(receipt.TotalAmount, receipt.CurrencyCode);
            response.VatAmount = MoneyMapper.ToProtoMoney(receipt.TotalVATAmount, receipt.CurrencyCode);
            response.GrandTotal = MoneyMapper.ToProtoMoney(receipt.GrandTotal, receipt.CurrencyCode);
            response.CurrencyCode = receipt.CurrencyCode;
            // Six fixed decimals keep the rate as a string, so it is not rounded through a binary
            // float; 1.5 becomes "1.500000" under the invariant culture.
            response.ExchangeRate = receipt.ExchangeRate.ToString("F6", CultureInfo.InvariantCulture);

            // Change is computed only for cash with a positive tender. Other payment types and a
            // zero tender leave ChangeAmount unset.
            if (receipt.PaymentType == PaymentType.Cash && receipt.AmountTendered > 0)
            {
                // Clamped at zero so that underpayment never shows negative change. Tendered 150
                // against a grand total of 120 gives 30; tendered 100 against 120 gives 0.
                var change = Math.Max(0, receipt.AmountTendered - receipt.GrandTotal);
                response.ChangeAmount = MoneyMapper.ToProtoMoney(change, receipt.CurrencyCode);
            }

            // External reference: card RRN for card payments
            if (!string.IsNullOrWhiteSpace(receipt.Rrn))
            {
                // A whitespace-only reference is treated as absent and leaves the field at its
                // default.
                response.ExternalReference = receipt.Rrn;
            }

            // Payment provider reference: EFT reference for EFT payments
            if (!string.IsNullOrWhiteSpace(receipt.PaymentProviderReference))
            {
                response.PaymentProviderReference = receipt.PaymentProviderReference;
            }

            if (receipt.ChequeDetails is not null)
            {
                // The receipt's currency is passed so the cheque amount is tagged like the totals.
                response.ChequeDetails = ToChequeDetails(receipt.ChequeDetails, receipt.CurrencyCode);
            }

            foreach (var line in receipt.Lines)
            {
                // Lines are added in the order the receipt enumerates them. SequenceNumber is
                // copied as is, not recalculated.
                response.Lines.Add(ToReceiptLineResponse(line));
            }
        }

        return response;
    }

    /// <summary>
    /// Converts a Receipt to proto ReceiptResponse (when you have the full receipt).
    /// </summary>
    public static ReceiptResponse ToProtoResponse(Receipt receipt)
    {
        // Fills the same fields as the other overload with a receipt, but takes all of them from
        // the receipt. A null ReceiptId becomes an empty string, and Status comes from the
        // receipt's ToString rather than from a result.
        var response = new ReceiptResponse
        {
            ReceiptId = receipt.ReceiptId ?? string.Empty,
            MachineNumber = receipt.MachineNumber,
            ReceiptNumber = receipt.ReceiptNumber,
            ReceiptDate = TimestampMapper.ToProto(receipt.ReceiptDate),
            OperatorCode = receipt.OperatorCode,
            PaymentType = receipt.PaymentType.ToString(),
            Status = receipt.Status.ToString(),
            TotalAmount = MoneyMapper.ToProtoMoney(receipt.TotalAmount, receipt.CurrencyCode),
            VatAmount = MoneyMapper.ToProtoMoney(receipt.TotalVATAmount, receipt.CurrencyCode),
            GrandTotal = MoneyMapper.ToProtoMoney(receipt.GrandTotal, receipt.CurrencyCode),
            CurrencyCode = receipt.CurrencyCode,
            ExchangeRate = receipt.ExchangeRate.ToString("F6", CultureInfo.InvariantCulture)
        };

        if (receipt.PaymentType == PaymentType.Cash && receipt.AmountTendered > 0)
        {
            var change = Math.Max(0, receipt.AmountTendered - receipt.GrandTotal);
            response.ChangeAmount = MoneyMapper.ToProtoMoney(change, receipt.CurrencyCode);
        }

        // External reference: card RRN for card payments
        if (!string.IsNullOrWhiteSpace(receipt.Rrn))
        {
            response.ExternalReference = receipt.Rrn;
        }

        // Payment provider reference: EFT reference for EFT payments
        if (!string.IsNullOrWhiteSpace(receipt.PaymentProviderReference))
        {
            response.PaymentProviderReference = receipt.PaymentProviderReference;
        }

        if (receipt.ChequeDetails is not null)
        {
            response.ChequeDetails = ToChequeDetails(receipt.ChequeDetails, receipt.CurrencyCode);
        }

        foreach (var line in receipt.Lines)
        {
            response.Lines.Add(ToReceiptLineResponse(line));
        }

        // Add any warnings from the receipt
        var warnings = receipt.ValidationWarnings;
        // Here warnings are added last, while the other overload adds them first; the resulting
        // list is the same either way.
        if (warnings is { Count: > 0 })
        {
            response.Warnings.AddRange(warnings);
        }

        return response;
    }

    /// <summary>
    /// Converts a ReceiptLine to proto ReceiptLineResponse.
    /// </summary>
    public static ReceiptLineResponse ToReceiptLineResponse(ReceiptLine line)
    {
        // Null text fields become empty strings. Every amount is tagged with the line's own
        // currency, not the receipt's.
        var response = new ReceiptLineResponse
        {
            ReceiptLineId = line.ReceiptLineId ?? string.Empty,
            SequenceNumber = line.SequenceNumber,
            IncomeCode = line.IncomeCode ?? string.Empty,
            Description = line.Description ?? string.Empty,
            Amount = MoneyMapper.ToProtoMoney(line.Amount, line.CurrencyCode),
            VatAmount = MoneyMapper.ToProtoMoney(line.VATAmount, line.CurrencyCode),
            TotalAmount = MoneyMapper.ToProtoMoney(line.TotalAmount, line.CurrencyCode),
            CurrencyCode = line.CurrencyCode
        };

        // Optional fields are set only when they hold text, so null, empty and whitespace values
        // all leave them unset.
        if (!string.IsNullOrWhiteSpace(line.AccountNumber))
        {
            response.AccountNumber = line.AccountNumber;
        }

        if (!string.IsNullOrWhiteSpace(line.MeterNumber))
        {
            response.MeterNumber = line.MeterNumber;
        }

        if (line.JobNumber.HasValue)
        {
            // Wrapping the value in NullableInt32 lets a client tell a job number of 0, which sets
            // Value to 0, from no job number, which leaves the field unset.
            response.JobNumber = new NullableInt32 { Value = line.JobNumber.Value };
        }

        if (!string.IsNullOrWhiteSpace(line.GLAllocation))
        {
            response.GlAllocation = line.GLAllocation;
        }

        if (line.PrepaidToken is not null)
        {
            // A line without a prepaid token leaves PrepaidToken unset.
            response.PrepaidToken = ToPrepaidTokenResponse(line.PrepaidToken);
        }

        return response;
    }

    /// <summary>
    /// Converts domain ChequeDetails to proto.
    /// </summary>
    public static Telvonex.Dalrofen.GrpcService.Receipting.ChequeDetails ToChequeDetails(Modules.Receipting.Domain.Receipting.ChequeDetails cheque, string? currency = null)
    {
        // The currency defaults to null when a caller omits it, and it is then handed to
        // MoneyMapper as null.
        return new Telvonex.Dalrofen.GrpcService.Receipting.ChequeDetails
        {
            ChequeNumber = cheque.ChequeNumber,
            BankName = cheque.BankName,
            BranchCode = cheque.BranchCode,
            DrawerName = cheque.DrawerName,
            ChequeDate = TimestampMapper.ToProto(cheque.ChequeDate),
            Amount = MoneyMapper.ToProtoMoney(cheque.Amount, currency)
        };
    }

    /// <summary>
    /// Converts proto ChequeDetails to domain.
    /// </summary>
    public static Modules.Receipting.Domain.Receipting.ChequeDetails FromChequeDetails(Telvonex.Dalrofen.GrpcService.Receipting.ChequeDetails cheque)
    {
        // Every incoming cheque starts with Status "Pending", whatever the request holds. A null
        // ChequeDate makes TimestampMapper.FromProto throw ArgumentNullException. An impossible
        // date, such as day 30 of February, makes it throw ArgumentException.
        return new Modules.Receipting.Domain.Receipting.ChequeDetails
        {
            ChequeNumber = cheque.ChequeNumber,
            BankName = cheque.BankName,
            BranchCode = cheque.BranchCode,
            DrawerName = cheque.DrawerName,
            ChequeDate = TimestampMapper.FromProto(cheque.ChequeDate),
            Amount = MoneyMapper.FromProtoMoney(cheque.Amount),
            Status = "Pending"
        };
    }

    /// <summary>
    /// Converts domain PrepaidToken to proto.
    /// </summary>
    public static PrepaidTokenResponse ToPrepaidTokenResponse(Modules.Receipting.Domain.Receipting.PrepaidToken token)
    {
        // Unit quantities are sent as two-decimal invariant-culture strings, so 12.5 becomes
        // "12.50" with a point under any server culture. Money values here are passed without a
        // currency, unlike the receipt totals, and null text fields become empty strings.
        return new PrepaidTokenResponse
        {
            TokenNumber = token.TokenNumber,
            MeterNumber = token.MeterNumber,
            Units = token.Units.ToString("F2", CultureInfo.InvariantCulture),
            ServiceValue = MoneyMapper.ToProtoMoney(token.ServiceValue),
            FreeUnits = token.FreeUnits.ToString("F2", CultureInfo.InvariantCulture),
            FreeAmount = MoneyMapper.ToProtoMoney(token.FreeAmount),
            SubsidizedUnits = token.SubsidizedUnits.ToString("F2", CultureInfo.InvariantCulture),
            TariffNumber = token.TariffNumber,
            FreeReason = token.FreeReason ?? string.Empty,
            ResponseMessage = token.ResponseMessage ?? string.Empty,
            VendorReference = token.VendorReference ?? string.Empty,
            GeneratedDateTime = TimestampMapper.ToProto(token.GeneratedDateTime)
        };
    }
}
