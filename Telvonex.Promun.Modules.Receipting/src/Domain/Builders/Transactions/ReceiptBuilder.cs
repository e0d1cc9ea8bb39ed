/*
 * Assembles a receipt step by step and hands it to the save path. A static factory fixes the
 * machine, the operator and the payment type, together with the tender detail that type needs. The
 * With methods set receipt-wide values, and the Add methods append lines of each income type.
 * Build turns the collected state into a Receipt, copying the current currency onto every line and
 * defaulting the amount tendered to the line total. SaveAsync builds the receipt, gives lines ids
 * when an external receipt id is set, and saves it. Build clears nothing, so it can run more than
 * once.
 */
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Services;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Builders.Transactions;

/// <summary>
/// Collects a receipt's tender and lines, then saves it through the receipt handlers. Mutable: each
/// call changes this builder and returns it.
/// </summary>
public sealed class ReceiptBuilder
{
    private readonly int _machineNumber;
    private readonly string _operatorCode;
    private readonly PaymentType _paymentType;
    private readonly string? _rrn;
    private readonly string? _paymentProviderReference;
    private readonly ChequeDetails? _chequeDetails;
    private readonly List<ReceiptLine> _lines = new();
    /// <summary>
    /// Stays empty until WithCurrency is called, so a receipt built without it carries an empty
    /// currency code. The rate starts at 1.
    /// </summary>
    private string _currencyCode = string.Empty;
    private decimal _exchangeRate = 1m;
    private decimal? _amountTendered;
    private string? _receiptId;

    private ReceiptBuilder(int machineNumber, string operatorCode, PaymentType paymentType,
        string? rrn = null, string? paymentProviderReference = null, ChequeDetails? chequeDetails = null)
    {
        _machineNumber = machineNumber;
        _operatorCode = operatorCode;
        _paymentType = paymentType;
        _rrn = rrn;
        _paymentProviderReference = paymentProviderReference;
        _chequeDetails = chequeDetails;
    }

    /// <summary>
    /// The factories are the only way in, since the constructor is private. Each one passes only
    /// the tender field its payment type uses and leaves the others null.
    /// </summary>
    public static ReceiptBuilder CashPayment(int machineNumber, string operatorCode)
        => new(machineNumber, operatorCode, PaymentType.Cash);

    public static ReceiptBuilder CardPayment(int machineNumber, string operatorCode, string rrn)
        => new(machineNumber, operatorCode, PaymentType.CreditCard, rrn: rrn);

    public static ReceiptBuilder ChequePayment(int machineNumber, string operatorCode, ChequeDetails chequeDetails)
        => new(machineNumber, operatorCode, PaymentType.Cheque, chequeDetails: chequeDetails);

    /// <summary>
    /// A bank transfer keeps its external reference as the payment provider reference, not as the
    /// RRN.
    /// </summary>
    public static ReceiptBuilder BankPayment(int machineNumber, string operatorCode, string? externalReference)
        => new(machineNumber, operatorCode, PaymentType.BankTransfer, paymentProviderReference: externalReference);

    /// <summary>The online reference is the RRN, which online payments require.</summary>
    public static ReceiptBuilder OnlinePayment(int machineNumber, string operatorCode, string? externalReference)
        => new(machineNumber, operatorCode, PaymentType.OnlinePayment, rrn: externalReference);

    /// <summary>
    /// Changes the currency for all lines, including ones already added, because Build rewrites
    /// CurrencyCode and ExchangeRate on every line. Each line's CurrencyAmount stays the amount it
    /// was added with.
    /// </summary>
    public ReceiptBuilder WithCurrency(string currencyCode, decimal exchangeRate)
    {
        _currencyCode = currencyCode;
        _exchangeRate = exchangeRate;
        return this;
    }

    public ReceiptBuilder WithAmountTendered(decimal amountTendered)
    {
        _amountTendered = amountTendered;
        return this;
    }

    /// <summary>An external receipt id sends the save down the idempotent sync path.</summary>
    public ReceiptBuilder WithReceiptId(string receiptId)
    {
        _receiptId = receiptId;
        return this;
    }

    public ReceiptBuilder AddConsumerLine(string incomeCode, string accountNumber, decimal amount, string? description = null)
        => AddLine(new ReceiptLine { IncomeCode = incomeCode, IncomeType = IncomeType.Consumer, AccountNumber = accountNumber, Amount = amount, Description = description });

    public ReceiptBuilder AddPrepaidLine(string incomeCode, string meterNumber, decimal amount, string? description = null)
        => AddLine(new ReceiptLine { IncomeCode = incomeCode, IncomeType = IncomeType.Prepaid, MeterNumber = meterNumber, Amount = amount, Description = description });

    public ReceiptBuilder AddJobLine(string incomeCode, int jobNumber, decimal amount, string? description = null)
        => AddLine(new ReceiptLine { IncomeCode = incomeCode, IncomeType = IncomeType.Job, JobNumber = jobNumber, Amount = amount, Description = description });

    public ReceiptBuilder AddVoteLine(string incomeCode, string glAllocation, decimal amount, string? description = null)
        => AddLine(new ReceiptLine { IncomeCode = incomeCode, IncomeType = IncomeType.Vote, GLAllocation = glAllocation, Amount = amount, Description = description });

    /// <summary>A lump sum for the account, carried under the "ZZ" placeholder until auto-allocation resolves it.</summary>
    public ReceiptBuilder AddAutoAllocationLine(string accountNumber, decimal amount, string? description = null)
        => AddLine(new ReceiptLine { IncomeCode = AutoAllocationService.AutoAllocationPlaceholder, IncomeType = IncomeType.Consumer, AccountNumber = accountNumber, Amount = amount, Description = description });

    private ReceiptBuilder AddLine(ReceiptLine line)
    {
        // Sequence numbers are 1-based and follow add order: the third line added gets 3. The with
        // expression stores a copy, not the ReceiptLine that was passed in.
        _lines.Add(line with
        {
            SequenceNumber = _lines.Count + 1,
            CurrencyCode = _currencyCode,
            ExchangeRate = _exchangeRate,
            CurrencyAmount = line.Amount
        });
        return this;
    }

    /// <summary>Builds the receipt as it stands; the amount tendered defaults to the line total.</summary>
    public Receipt Build()
    {
        // The total is the plain sum of line amounts. Lines of 100 and 50.25 give 150.25, which
        // becomes TotalAmount, GrandTotal and, unless WithAmountTendered was called,
        // AmountTendered.
        var total = _lines.Sum(l => l.Amount);
        // Lines added before WithCurrency take the receipt currency too.
        var lines = _lines.Select(l => l with { CurrencyCode = _currencyCode, ExchangeRate = _exchangeRate }).ToList();
        // ReceiptDate is today's local date at the moment Build runs, not when the builder was
        // made. GrandTotal equals TotalAmount; TotalVATAmount is summed from the lines separately
        // and is not added to it.
        return new Receipt
        {
            ReceiptId = _receiptId,
            MachineNumber = _machineNumber,
            OperatorCode = _operatorCode,
            PaymentType = _paymentType,
            ReceiptDate = DateTime.Today,
            CurrencyCode = _currencyCode,
            ExchangeRate = _exchangeRate,
            AmountTendered = _amountTendered ?? total,
            Rrn = _rrn,
            PaymentProviderReference = _paymentProviderReference,
            ChequeDetails = _chequeDetails,
            Lines = lines,
            TotalAmount = total,
            TotalVATAmount = lines.Sum(l => l.VATAmount),
            GrandTotal = total
        };
    }

    /// <summary>Numbers and saves the receipt (create, or sync when a receipt id was given).</summary>
    public async Task<ReceiptResult> SaveAsync(IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
    {
        // Cancellation is checked once, before anything is built.
        cancellationToken.ThrowIfCancellationRequested();
        var receipt = Build();
        // The sync path needs an id on every line, so lines of an external receipt get theirs here.
        if (!string.IsNullOrWhiteSpace(receipt.ReceiptId))
        {
            // Only an external receipt id takes this branch. Line ids already set are kept, and
            // only missing ones are generated. Without an external id, CreateReceiptHandler
            // assigns line ids after auto-allocation.
            var ids = serviceProvider.GetRequiredService<ITransactionService>();
            receipt = receipt with
            {
                Lines = receipt.Lines.Select(l => l with { ReceiptLineId = l.ReceiptLineId ?? ids.GenerateReceiptLineId() }).ToList()
            };
        }
#pragma warning disable CS0618
        // CS0618 is the warning for members marked obsolete. The suppression covers only this call
        // to Receipt.SaveAsync.
        return await receipt.SaveAsync(serviceProvider);
#pragma warning restore CS0618
    }
}
