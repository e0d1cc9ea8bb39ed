/*
 * Prepares and checks a till receipt before posting. TransactionService hands out random GUID
 * strings as receipt and line ids. FinancialCalculationService holds the plain money arithmetic:
 * inclusive VAT, the prepaid arrears split, change, cash rounding and totals.
 * ReceiptValidationService reads the repositories and the module's ReceiptingBusinessLogic
 * settings, and uses the calculation service only to work out missing line VAT. Its checks either
 * throw ReceiptValidationException (MachineNotFoundException for an unknown till) or return lists
 * of warnings or messages. Its normalizing steps return a modified copy built with record `with`
 * expressions rather than changing the receipt passed in.
 */
using System.Globalization;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services.Posting;
using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

internal sealed class TransactionService : ITransactionService
{
    /// <summary>
    /// Each id is a fresh Guid in its default hyphenated 36-character text form, so ids carry no
    /// order or sequence.
    /// </summary>
    public string GenerateReceiptId() => Guid.NewGuid().ToString();

    public string GenerateReceiptLineId() => Guid.NewGuid().ToString();

    /// <summary>
    /// A count of 0 gives an empty list, and a negative count makes Enumerable.Range throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<string> GenerateReceiptLineIds(int count) => Enumerable.Range(0, count).Select(_ => GenerateReceiptLineId()).ToList();
}

internal sealed class FinancialCalculationService : IFinancialCalculationService
{
    /// <summary>Line amounts are VAT-inclusive, so this is the VAT contained in the amount.</summary>
    public decimal CalculateVAT(decimal amount, decimal vatPercent) => VatCalculationHelper.CalculateInclusiveVat(amount, vatPercent);

    /// <summary>Takes recoveryPercent of a prepaid payment for the arrears income code; the rest stays prepaid.</summary>
    public (ConsumerAllocation RecoveryAllocation, ConsumerAllocation ArrearsAllocation) SplitPrepaidPayment(
        ConsumerAllocation prepaidAllocation, decimal recoveryPercent, string arrearsIncomeCode)
    {
        // Example: a prepaid amount of 200.00 at 15 percent gives arrears of 30.00. The remainder
        // is the amount minus the rounded arrears, so the two parts always add back to the
        // original amount.
        var arrears = VatCalculationHelper.RoundHalfUp(prepaidAllocation.Amount * recoveryPercent / 100m);
        // The first tuple item is the original prepaid allocation reduced to the remainder (170.00
        // in the example). Only the second gets the arrears income code and a description such as
        // 'Arrears recovery 15%'; the 0.## format drops trailing zeros.
        return (prepaidAllocation with { Amount = prepaidAllocation.Amount - arrears },
                prepaidAllocation with { Amount = arrears, IncomeCode = arrearsIncomeCode, LineDescription = $"Arrears recovery {recoveryPercent:0.##}%" });
    }

    /// <summary>
    /// Tendering 50.00 against 43.20 gives 6.80, while tendering less than is due gives 0 rather
    /// than a negative amount.
    /// </summary>
    public decimal CalculateChange(decimal totalAmountDue, decimal amountTendered) => Math.Max(0m, amountTendered - totalAmountDue);

    /// <summary>Rounds the total down to the nearest 10 cents, taking the difference off the last allocation.</summary>
    public List<Allocation> ApplyCashRounding(List<Allocation> allocations, bool enableRounding)
    {
        // When rounding is off or there are no allocations, the same list instance comes back
        // rather than a copy.
        if (!enableRounding || allocations.Count == 0) return allocations;
        var total = CalculateTotalAmount(allocations);
        // The difference is the part below 10 cents. A total of 123.47 gives Floor(1234.7) = 1234,
        // which is 123.40, so the difference is 0.07.
        var difference = total - Math.Floor(total * 10m) / 10m;
        if (difference == 0m) return allocations;
        // The list is copied, so the caller's list keeps its records. Only the last element is
        // replaced, by a new record lowered by the difference (0.07 above), which brings the new
        // total to 123.40.
        var result = allocations.ToList();
        result[^1] = result[^1] with { Amount = result[^1].Amount - difference };
        return result;
    }

    public decimal CalculateTotalAmount(List<Allocation> allocations) => allocations.Sum(a => a.Amount);
}

/// <summary>Checks receipts against the till's setup and the income and debtor masters.</summary>
internal sealed class ReceiptValidationService : IReceiptValidationService
{
    private readonly IReceiptingRepository _receipts;
    private readonly IIncomeRepository _income;
    /// <summary>
    /// _ledger answers GL account existence and GL VAT percentages for Vote lines; _currency gives
    /// the debtors base currency, the MULTICUR switch and the conversion to base.
    /// </summary>
    private readonly IExpenditureRepository _ledger;
    private readonly IDebtorsCurrencyContextProvider _currency;
    private readonly IDatabaseConfigurationService _configuration;
    private readonly IFinancialCalculationService _calculation;

    public ReceiptValidationService(IReceiptingRepository receipts, IIncomeRepository income, IExpenditureRepository ledger,
        IDebtorsCurrencyContextProvider currency, IDatabaseConfigurationService configuration, IFinancialCalculationService calculation)
    {
        _receipts = receipts;
        _income = income;
        _ledger = ledger;
        _currency = currency;
        _configuration = configuration;
        _calculation = calculation;
    }

    /// <summary>Header first (throws); then every line problem is collected and thrown together; what is left are warnings.</summary>
    public async Task<IReadOnlyList<string>> ValidateReceiptAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        // The header is checked first and throws on its first failure, so a receipt from an
        // unknown till or operator never reaches the settings read or the line checks.
        await ValidateHeaderAsync(receipt, cancellationToken);
        var rules = await _configuration.GetConfigurationAsync<ReceiptingBusinessLogic>(ModuleName.Receipting, cancellationToken);
        var errors = new List<string>();
        var warnings = new List<string>();

        foreach (var line in receipt.Lines)
        {
            var where = $"line {line.SequenceNumber}";
            // Codes that AutoAllocationService.IsUnresolvedIncomeCode reports as unresolved are
            // not looked up. Any failure is recorded rather than thrown, so every line is still
            // examined.
            if (!AutoAllocationService.IsUnresolvedIncomeCode(line.IncomeCode) && !await _receipts.ValidateIncomeCodeAsync(line.IncomeCode!, cancellationToken))
                errors.Add($"Income code '{line.IncomeCode}' on {where} does not exist");

            // Income types other than these four get only the income-code check above.
            switch (line.IncomeType)
            {
                case IncomeType.Consumer:
                    // The account text is parsed with the invariant culture. A parse failure and
                    // an unknown account give the same message.
                    if (!decimal.TryParse(line.AccountNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out var account) ||
                        !await _income.ValidateConsumerAccountAsync(account, cancellationToken))
                    {
                        errors.Add($"Account '{line.AccountNumber}' on {where} does not exist");
                        // Breaking here skips the finalized and cheque checks, which both need a
                        // parsed, existing account.
                        break;
                    }
                    // A finalized account with a zero balance is an error only when
                    // BlockReceiptsOnFinalizedZeroBalanceAccounts is set; otherwise the message
                    // goes to the returned warnings.
                    if (await _income.IsFinalizedWithZeroBalanceAsync(account, cancellationToken))
                    {
                        var message = $"Account {account} on {where} is finalized with a zero balance";
                        (rules.BlockReceiptsOnFinalizedZeroBalanceAccounts ? errors : warnings).Add(message);
                    }
                    // This check applies only when the whole receipt is paid by cheque.
                    if (receipt.PaymentType == PaymentType.Cheque && !await _income.AcceptsChequeAsync(account, cancellationToken))
                        errors.Add($"Account {account} on {where} does not accept cheques");
                    break;
                case IncomeType.Prepaid:
                    // An amount equal to the minimum passes; only a strictly smaller one is an
                    // error.
                    if (line.Amount < rules.MinimumPrepaidAmount)
                        errors.Add($"Prepaid amount {line.Amount:0.00} on {where} is below the minimum of {rules.MinimumPrepaidAmount:0.00}");
                    break;
                case IncomeType.Job:
                    // A line without a job number is reported like an unknown job, with an empty
                    // job in the message.
                    if (line.JobNumber is not { } job || !await _income.ValidateJobAsync(job, cancellationToken))
                        errors.Add($"Job {line.JobNumber} on {where} does not exist");
                    break;
                case IncomeType.Vote:
                    if (!decimal.TryParse(line.GLAllocation, NumberStyles.Number, CultureInfo.InvariantCulture, out var gl) ||
                        !await _ledger.ValidateGLAccountAsync(gl, cancellationToken))
                        errors.Add($"GL account '{line.GLAllocation}' on {where} does not exist");
                    break;
            }
        }

        // The problems from all lines are thrown together, joined with '; ' for the message and
        // also kept as an array. Warnings are returned only when there is no error.
        if (errors.Count > 0)
            throw new ReceiptValidationException(string.Join("; ", errors), errors.ToArray());
        return warnings;
    }

    public async Task ValidateHeaderAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        // A blank operator code is refused before any database call.
        if (string.IsNullOrWhiteSpace(receipt.OperatorCode))
            throw new ReceiptValidationException("Operator code is required");
        // An unknown till raises its own MachineNotFoundException. Because the till is checked
        // before the operator, a receipt that fails both reports the till.
        if (!await _receipts.ValidateMachineAsync(receipt.MachineNumber, cancellationToken))
            throw new MachineNotFoundException(receipt.MachineNumber, $"Machine {receipt.MachineNumber} is not set up in munmmf");
        if (!await _receipts.ValidateOperatorAsync(receipt.OperatorCode, cancellationToken))
            throw new ReceiptValidationException($"Operator '{receipt.OperatorCode}' is not set up in munocf");
    }

    /// <summary>
    /// The method does no asynchronous work and returns a completed task. The checks throw in
    /// order, so only the first failing one is reported.
    /// </summary>
    public Task ValidatePaymentDetailsAsync(PaymentDetails paymentDetails, decimal totalAmount, CancellationToken cancellationToken = default)
    {
        if (!paymentDetails.HasValidChequeDetails())
            throw new ReceiptValidationException("Cheque drawer, bank code, number and date are required for a cheque");
        if (!paymentDetails.HasValidChequeDate())
            throw new ReceiptValidationException("The cheque date must be within the last six months and not in the future");
        // Tendering exactly the total passes; 99.99 against 100.00 throws.
        if (paymentDetails.AmountTendered < totalAmount)
            throw new ReceiptValidationException($"Amount tendered {paymentDetails.AmountTendered:0.00} is less than the total {totalAmount:0.00}");
        return Task.CompletedTask;
    }

    /// <summary>
    /// Missing records never throw here. An unknown operator and each allocation that points at a
    /// missing record become messages, and an empty list means everything was found.
    /// </summary>
    public async Task<IReadOnlyList<string>> ValidateAllocationsAsync(List<Allocation> allocations, string operatorCode, string? paymentType, CancellationToken cancellationToken = default)
    {
        var messages = new List<string>();
        if (!await _receipts.ValidateOperatorAsync(operatorCode, cancellationToken))
            messages.Add($"Operator '{operatorCode}' is not set up in munocf");
        foreach (var allocation in allocations)
        {
            // Each allocation type is looked up in its own repository; any other type counts as
            // found.
            var ok = allocation switch
            {
                ConsumerAllocation c => await _income.ValidateConsumerAccountAsync(c.AccountNumber, cancellationToken),
                JobAllocation j => await _income.ValidateJobAsync(j.JobNumber, cancellationToken),
                GLAllocation g => await _ledger.ValidateGLAccountAsync(g.GLAccountNumber, cancellationToken),
                GroupAllocation e => await _income.ValidateEmployerAsync(e.EmployerNumber, cancellationToken),
                _ => true
            };
            // The message names the runtime type, for example 'JobAllocation', and quotes the
            // allocation's description.
            if (!ok) messages.Add($"{allocation.GetType().Name} '{allocation.LineDescription}' refers to a record that does not exist");
        }
        return messages;
    }

    /// <summary>
    /// A blank or base code is the base currency at rate 1. Any other code needs MULTICUR: the line
    /// amounts given are the tender, kept as the currency amount, and converted to base.
    /// </summary>
    public async Task<Receipt> ApplyCurrencyPolicyAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        var currency = await _currency.GetAsync(cancellationToken);
        // A blank code means the base currency. Any other code is trimmed and upper-cased, so '
        // usd ' becomes 'USD' before the comparison.
        var code = string.IsNullOrWhiteSpace(receipt.CurrencyCode) ? currency.DebtorsBaseCurrency : receipt.CurrencyCode.Trim().ToUpperInvariant();
        // Base-currency lines get rate 1 and a currency amount equal to their amount, and the
        // receipt totals are left as they were.
        if (string.Equals(code, currency.DebtorsBaseCurrency, StringComparison.OrdinalIgnoreCase))
        {
            return receipt with
            {
                CurrencyCode = code,
                ExchangeRate = 1m,
                Lines = receipt.Lines.Select(l => l with { CurrencyCode = code, ExchangeRate = 1m, CurrencyAmount = l.Amount }).ToList()
            };
        }

        // A foreign code is refused when multi-currency posting is off, and a zero or negative
        // rate is refused before any line is converted.
        if (!currency.MultiCurrencyPostingEnabled)
            throw new ReceiptValidationException($"Currency {code} is not the base currency {currency.DebtorsBaseCurrency} and MULTICUR is off");
        if (receipt.ExchangeRate <= 0m)
            throw new ReceiptValidationException($"A receipt in {code} needs a positive exchange rate");

        // Inside the with expression, l is still the original line. CurrencyAmount therefore keeps
        // the tendered amount, and ToBase converts that same amount at the receipt's single rate.
        var lines = receipt.Lines.Select(l => l with
        {
            CurrencyCode = code,
            ExchangeRate = receipt.ExchangeRate,
            CurrencyAmount = l.Amount,
            Amount = currency.ToBase(l.Amount, receipt.ExchangeRate)
        }).ToList();
        // TotalAmount and GrandTotal are both set to the sum of the converted base amounts.
        var total = lines.Sum(l => l.Amount);
        return receipt with { CurrencyCode = code, Lines = lines, TotalAmount = total, GrandTotal = total };
    }

    /// <summary>Trims the free text, works out line VAT that was not given, and recomputes the totals.</summary>
    public async Task<Receipt> ValidateAndNormalizeFieldsAsync(Receipt receipt, CancellationToken cancellationToken = default)
    {
        // VAT is worked out only for a line with no VAT and a nonzero amount; a VAT figure already
        // on the line is kept.
        var lines = new List<ReceiptLine>(receipt.Lines.Count);
        foreach (var line in receipt.Lines)
        {
            var vat = line.VATAmount;
            if (vat == 0m && line.Amount != 0m)
            {
                // A Vote line takes the percentage of its GL account, or 0 when GLAllocation does
                // not parse. Unresolved income codes use 0. Other codes use the income code's
                // percentage, or 0 when the repository returns none.
                var percent = line.IncomeType == IncomeType.Vote
                    ? (decimal.TryParse(line.GLAllocation, NumberStyles.Number, CultureInfo.InvariantCulture, out var gl) ? await _ledger.GetVATPercentageAsync(gl, cancellationToken) : 0m)
                    : AutoAllocationService.IsUnresolvedIncomeCode(line.IncomeCode) ? 0m
                    : await _income.GetVatPercentageForIncomeCodeAsync(line.IncomeCode!, cancellationToken) ?? 0m;
                // Amounts include VAT, so a line of 115.00 at 15 percent holds 15.00 of VAT.
                vat = _calculation.CalculateVAT(line.Amount, percent);
            }
            // Null codes and account numbers stay null. The description is trimmed first and then
            // fitted to 60 characters by FreeTextColumn.Fit.
            lines.Add(line with
            {
                IncomeCode = line.IncomeCode?.Trim(),
                AccountNumber = line.AccountNumber?.Trim(),
                Description = line.Description is null ? null : FreeTextColumn.Fit(line.Description.Trim(), 60),
                VATAmount = vat
            });
        }
        // Totals are rebuilt from the normalized lines, replacing whatever header totals were
        // sent.
        var total = lines.Sum(l => l.Amount);
        return receipt with
        {
            OperatorCode = receipt.OperatorCode.Trim(),
            Lines = lines,
            TotalAmount = total,
            TotalVATAmount = lines.Sum(l => l.VATAmount),
            GrandTotal = total
        };
    }
}
