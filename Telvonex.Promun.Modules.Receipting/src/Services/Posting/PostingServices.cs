/*
 * Posts the debtor and cashbook steps of a receipt and reverses them. It also holds the engine
 * that sends each line to the active allocation strategy. Each posting method reads the receipt
 * from the saga payload and does all its writes in one transaction on its own connection. It then
 * returns a result object that is later handed back to the matching Compensate method, which
 * undoes only what that result records. A method that posts nothing returns WasPerformed false,
 * which makes its compensation a no-op.
 */
using System.Data;
using System.Globalization;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Services.Posting.Allocation;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>Allocates a line over the account's balances with the site's active strategy.</summary>
internal sealed class BalanceAllocationEngine : IBalanceAllocationEngine
{
    private readonly IAllocationStrategySelector _selector;

    public BalanceAllocationEngine(IAllocationStrategySelector selector) => _selector = selector;

    /// <summary>
    /// The strategy is looked up on every call, so each line uses whatever strategy is active at
    /// that moment.
    /// </summary>
    public async Task<List<BalanceAllocation>> AllocatePaymentAsync(decimal accountNumber, decimal paymentAmount, string incomeCode,
        List<DebtorBalance> balances, CancellationToken cancellationToken = default)
    {
        var strategy = await _selector.GetActiveStrategyAsync(cancellationToken);
        return await strategy.AllocateAsync(accountNumber, paymentAmount, incomeCode, balances, cancellationToken);
    }
}

/// <summary>Debtor step: reduces munbmf balances, writes munthf / muntdf, updates muncmf, and returns the debtors-control GL legs.</summary>
internal sealed class DebtorPostingService : IDebtorPostingService
{
    private readonly IIncomeRepository _income;
    private readonly IBalanceAllocationEngine _engine;
    private readonly IReceiptAllocationConfigService _allocationConfig;
    private readonly IGeneralLedgerRepository _generalLedger;
    private readonly IFinancialPeriodService _periods;
    private readonly IConnectionManager _connections;
    private readonly ILogger<DebtorPostingService> _logger;

    public DebtorPostingService(IIncomeRepository income, IBalanceAllocationEngine engine, IReceiptAllocationConfigService allocationConfig,
        IGeneralLedgerRepository generalLedger, IFinancialPeriodService periods, IConnectionManager connections, ILogger<DebtorPostingService> logger)
    {
        _income = income;
        _engine = engine;
        _allocationConfig = allocationConfig;
        _generalLedger = generalLedger;
        _periods = periods;
        _connections = connections;
        _logger = logger;
    }

    /// <summary>
    /// Only Consumer lines whose account number parses as a decimal are posted here; other lines
    /// are ignored by this step.
    /// </summary>
    public async Task<DebtorPostingResult> PostToDebtorsAsync(ReceiptPostingSagaPayload payload, CancellationToken cancellationToken = default)
    {
        var receipt = payload.Receipt;
        var lines = receipt.Lines
            .Where(l => l.IncomeType == IncomeType.Consumer && decimal.TryParse(l.AccountNumber, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
            .ToList();
        var result = new DebtorPostingResult
        {
            SagaId = payload.SagaId,
            CurrencyCode = receipt.CurrencyCode,
            ExchangeRate = receipt.ExchangeRate,
            OperatorCode = receipt.OperatorCode,
            PaymentDate = receipt.ReceiptDate.Date
        };
        // With no such lines the result stays not performed, so CompensateDebtorPostingAsync will
        // return at once.
        if (lines.Count == 0) return result;

        // These values are read once and shared by every line. The document type and statistic
        // sequence come from the configured debtor transaction type, and the period and date come
        // from the receipt date. The reference is the receipt number.
        var config = await _allocationConfig.GetConfigurationAsync(cancellationToken);
        var documentType = config.DebtorTransactionType.ToString(CultureInfo.InvariantCulture);
        var statSeq = await _income.GetStatSeqForDocumentTypeAsync(config.DebtorTransactionType, cancellationToken);
        var standardVat = await _generalLedger.GetStandardVatPercentageAsync();
        var period = (await _periods.CalculatePeriodAsync(receipt.ReceiptDate, cancellationToken)).Period;
        var reference = receipt.ReceiptNumber.ToString(CultureInfo.InvariantCulture);
        var date = receipt.ReceiptDate.Date;

        using var connection = await _connections.GetConnectionAsync("inc");
        using var transaction = connection.BeginTransaction();
        try
        {
            // Lines are grouped by parsed value, so "00123" and "123" post to the same account.
            foreach (var account in lines.GroupBy(l => decimal.Parse(l.AccountNumber!, NumberStyles.Number, CultureInfo.InvariantCulture)))
            {
                var accountNumber = account.Key;
                // A missing account throws, and the catch below rolls back every write already
                // made for earlier accounts.
                var snapshot = await _income.GetDebtorMasterSnapshotAsync(accountNumber, connection, transaction, cancellationToken)
                               ?? throw new ReceiptValidationException($"Account {accountNumber} does not exist");
                result.MasterSnapshots.Add(snapshot);
                // Only the first account is kept here, while the snapshots cover all accounts.
                result.AccountNumber ??= accountNumber;
                // Balances are read once per account and then kept current in memory as lines are
                // allocated.
                var balances = await _income.GetDebtorBalancesAsync(accountNumber, connection, transaction, cancellationToken);

                foreach (var line in account)
                {
                    // A line with no income code is allocated with an empty code.
                    var allocations = await _engine.AllocatePaymentAsync(accountNumber, line.Amount, line.IncomeCode ?? string.Empty, balances, cancellationToken);
                    if (allocations.Count == 0)
                    {
                        // No balance of the line's code: the payment stands as a credit on the residual type.
                        if (config.ResidualCreditBalanceType == 0)
                            throw new ReceiptValidationException(
                                $"Account {accountNumber} has no balance for income code {line.IncomeCode} and mun116 names no residual credit balance type");
                        // The full line amount is credited as capital on the configured residual
                        // type, and a single synthetic allocation stands in for the strategy's
                        // result.
                        var type = config.ResidualCreditBalanceType.ToString(CultureInfo.InvariantCulture);
                        await _income.UpsertResidualCreditBalanceAsync(accountNumber, type, line.Amount, connection, transaction, cancellationToken);
                        allocations = [new BalanceAllocation { BalanceType = type, CapitalAmount = line.Amount, Strategy = "ResidualCredit" }];
                    }
                    else
                    {
                        foreach (var allocation in allocations)
                        {
                            // Matching uses the same invariant string form of BalanceType that the
                            // strategies write.
                            var index = balances.FindIndex(b => b.BalanceType.ToString(CultureInfo.InvariantCulture) == allocation.BalanceType);
                            var balance = balances[index];
                            // VAT is worked out against the balance as it stood before this
                            // allocation and is then taken off the in-memory VAT.
                            allocation.VatAmount = VatCalculationHelper.CalculateConsumerVatAllocation(
                                allocation.TotalAmount, balance.TotalOutstanding, balance.VatAmount, standardVat);
                            await _income.UpdateDebtorBalanceAsync(accountNumber, allocation.BalanceType, allocation.CapitalAmount, allocation.InterestAmount,
                                allocation.CollectionFeeAmount, allocation.VatAmount, allocation.Strategy, connection, transaction, cancellationToken);
                            // Later lines of the same account allocate against what is left.
                            balances[index] = balance with
                            {
                                CapitalOutstanding = balance.CapitalOutstanding - allocation.CapitalAmount,
                                InterestOutstanding = balance.InterestOutstanding - allocation.InterestAmount,
                                CollectionOutstanding = balance.CollectionOutstanding - allocation.CollectionFeeAmount,
                                VatAmount = balance.VatAmount - allocation.VatAmount
                            };
                        }
                    }

                    foreach (var allocation in allocations)
                    {
                        // A balance type without a control account throws and rolls back the whole
                        // debtor step.
                        var control = await _income.GetDebtorsControlAccountAsync(allocation.BalanceType, cancellationToken)
                                      ?? throw new InvalidOperationException($"Balance type {allocation.BalanceType} has no debtors control account (muntyp.dr-alloc)");
                        // The foreign-currency amount is shared in proportion. Example: a line of
                        // 100 with a currency amount of 80 and an allocation of 25 gives 20.00. A
                        // zero line amount gives 0 instead of dividing by zero.
                        var share = line.Amount == 0m ? 0m : Math.Round(line.CurrencyAmount * allocation.TotalAmount / line.Amount, 2, MidpointRounding.AwayFromZero);
                        var thf = await _income.GetNextThfSequenceAsync(accountNumber, connection, transaction, cancellationToken);
                        // Amounts are written negated because a payment reduces the debtor. Each
                        // history row gets a fresh sequence taken inside the same transaction.
                        await _income.CreateDebtorTransactionHistoryAsync(accountNumber, date, thf, documentType, reference, -allocation.TotalAmount, -allocation.VatAmount,
                            allocation.BalanceType, payload.SagaId, period, statSeq, control, connection, transaction,
                            receipt.CurrencyCode, receipt.ExchangeRate, -share, receipt.OperatorCode, cancellationToken);
                        var tdf = await _income.GetNextTdfSequenceAsync(accountNumber, connection, transaction, cancellationToken);
                        await _income.CreatePrintTransactionAsync(accountNumber, date, tdf, documentType, reference, -allocation.TotalAmount, -allocation.VatAmount,
                            allocation.BalanceType, statSeq, connection, transaction, cancellationToken);
                        // After the loops this holds the sequence of the last history row written.
                        result.TransactionSequenceNumber = thf;

                        // One negative leg is added per allocation, so several lines or balance
                        // types produce several legs on the same control account.
                        result.GLPostings.Add(new GLPostingEntry
                        {
                            AccountNumber = control,
                            Amount = -allocation.TotalAmount,
                            Description = $"Receipt {receipt.ReceiptNumber} acc {accountNumber}"
                        });
                        result.AllocationsApplied.Add(new DebtorAllocationDetail
                        {
                            AccountNumber = accountNumber,
                            BalanceType = allocation.BalanceType,
                            CapitalAmount = allocation.CapitalAmount,
                            InterestAmount = allocation.InterestAmount,
                            CollectionAmount = allocation.CollectionFeeAmount,
                            VatAmount = allocation.VatAmount,
                            Strategy = allocation.Strategy
                        });
                        // The totals are built up across all accounts and lines.
                        result.AmountApplied += allocation.TotalAmount;
                        result.VatReduction += allocation.VatAmount;
                    }
                }

                // The master row is updated with the sum of the account's line amounts, and the
                // snapshot read before any change is passed along with it.
                await _income.UpdateDebtorMasterAsync(accountNumber, account.Sum(l => l.Amount), date, reference, connection, transaction, snapshot, cancellationToken);
            }

            // WasPerformed is set only after the commit succeeds. A failed commit lands in the
            // catch and rolls back.
            transaction.Commit();
            result.WasPerformed = true;
            _logger.LogInformation("Debtor posting of receipt {ReceiptNo}: {Amount} applied over {Count} balance(s)",
                receipt.ReceiptNumber, result.AmountApplied, result.AllocationsApplied.Count);
            return result;
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// Balances are reversed by applying the recorded amounts negated, including residual-credit
    /// rows. Each account's master row is then restored from its snapshot, all in one transaction.
    /// </summary>
    public async Task CompensateDebtorPostingAsync(DebtorPostingResult debtorResult, CancellationToken cancellationToken = default)
    {
        if (!debtorResult.WasPerformed) return;
        using var connection = await _connections.GetConnectionAsync("inc");
        using var transaction = connection.BeginTransaction();
        try
        {
            foreach (var detail in debtorResult.AllocationsApplied)
            {
                await _income.UpdateDebtorBalanceAsync(detail.AccountNumber, detail.BalanceType, -detail.CapitalAmount, -detail.InterestAmount,
                    -detail.CollectionAmount, -detail.VatAmount, "Reversal", connection, transaction, cancellationToken);
            }
            foreach (var snapshot in debtorResult.MasterSnapshots)
            {
                // Example: details of 40 and 60 on account 123 give a paid amount of 100 for that
                // account's restore.
                var paid = debtorResult.AllocationsApplied.Where(d => d.AccountNumber == snapshot.AccountNumber).Sum(d => d.TotalAmount);
                await _income.RestoreDebtorMasterAsync(snapshot, debtorResult.PaymentDate, paid, connection, transaction, cancellationToken);
            }
            transaction.Commit();
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }
}

/// <summary>Cashbook step: one cshtdf deposit on the income code's bank and the bank balance (when expcof.crd-csh-ifce is on).</summary>
internal sealed class CashbookPostingService : ICashbookPostingService
{
    private readonly ICashbookRepository _cashbook;
    private readonly IIncomeRepository _income;
    private readonly IFinancialPeriodService _periods;
    private readonly IDebtorsCurrencyContextProvider _currency;
    private readonly IConnectionManager _connections;
    private readonly ILogger<CashbookPostingService> _logger;

    public CashbookPostingService(ICashbookRepository cashbook, IIncomeRepository income, IFinancialPeriodService periods,
        IDebtorsCurrencyContextProvider currency, IConnectionManager connections, ILogger<CashbookPostingService> logger)
    {
        _cashbook = cashbook;
        _income = income;
        _periods = periods;
        _currency = currency;
        _connections = connections;
        _logger = logger;
    }

    /// <summary>
    /// With the interface off, the step returns a skipped result rather than failing, and
    /// compensation then does nothing.
    /// </summary>
    public async Task<CashbookPostingResult> PostToCashbookAsync(ReceiptPostingSagaPayload payload, CancellationToken cancellationToken = default)
    {
        var receipt = payload.Receipt;
        if (!await _cashbook.GetCashbookInterfaceAsync(cancellationToken))
            return new CashbookPostingResult { SagaId = payload.SagaId, SkippedBecause = "expcof.crd-csh-ifce is off" };

        // The bank is taken from the first line's income code only. With multi-currency posting
        // on, the bank for that currency is tried first, and the income code's own bank is used
        // when that gives null or 0.
        var incomeCode = receipt.Lines.FirstOrDefault()?.IncomeCode;
        var currency = await _currency.GetAsync(cancellationToken);
        int? bank = null;
        if (!string.IsNullOrEmpty(incomeCode))
        {
            if (currency.MultiCurrencyPostingEnabled)
                bank = await _income.GetBankCodeForCurrencyAsync(incomeCode, receipt.CurrencyCode, cancellationToken);
            if (bank is null or 0)
                bank = await _income.GetBankCodeFromIncomeCodeAsync(incomeCode, cancellationToken);
        }
        // No bank means the step is skipped with a reason, not an error.
        if (bank is null or 0)
            return new CashbookPostingResult { SagaId = payload.SagaId, SkippedBecause = $"income code {incomeCode} has no bank" };

        var period = (await _periods.CalculatePeriodAsync(receipt.ReceiptDate, cancellationToken)).Period;
        // A bank with no deposit transaction type posts with type 0.
        var transactionType = await _cashbook.GetBankDepositTransactionTypeAsync(bank.Value, cancellationToken) ?? 0;
        var tender = PostingCurrency.TenderTotal(receipt, currency);

        using var connection = await _connections.GetConnectionAsync("exd");
        using var transaction = connection.BeginTransaction();
        try
        {
            // A single deposit covers the receipt's TotalAmount, which includes lines the debtor
            // step ignored. The sequence it returns is kept for the reversal reference.
            var sequence = await _cashbook.CreateCashbookTransactionAsync(bank.Value, period, receipt.ReceiptDate, receipt.TotalAmount,
                receipt.GetReceiptReference(), $"Receipt {receipt.ReceiptNumber} machine {receipt.MachineNumber}", transactionType, payload.SagaId,
                connection, transaction, receipt.CurrencyCode, receipt.ExchangeRate, tender, cancellationToken);
            await _cashbook.UpdateBankBalanceAsync(bank.Value, receipt.TotalAmount, connection, transaction, cancellationToken);
            transaction.Commit();
            _logger.LogInformation("Cashbook posting of receipt {ReceiptNo}: bank {Bank}, period {Period}, seq {Seq}", receipt.ReceiptNumber, bank, period, sequence);
            return new CashbookPostingResult
            {
                WasPerformed = true,
                BankId = bank.Value.ToString(CultureInfo.InvariantCulture),
                Period = period,
                SequenceNumber = sequence,
                AmountPosted = receipt.TotalAmount,
                SagaId = payload.SagaId
            };
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// The reversal reuses the original period and amount negated, is dated today, and has
    /// transaction type 0. Its reference is "REV" followed by the original sequence. A BankId that
    /// does not parse as an int makes this a no-op.
    /// </summary>
    public async Task CompensateCashbookPostingAsync(CashbookPostingResult cashbookResult, CancellationToken cancellationToken = default)
    {
        if (!cashbookResult.WasPerformed || !int.TryParse(cashbookResult.BankId, out var bank)) return;
        using var connection = await _connections.GetConnectionAsync("exd");
        using var transaction = connection.BeginTransaction();
        try
        {
            await _cashbook.CreateCashbookTransactionAsync(bank, cashbookResult.Period, DateTime.Today, -cashbookResult.AmountPosted,
                $"REV {cashbookResult.SequenceNumber}", "Reversal - Saga compensation", 0, cashbookResult.SagaId, connection, transaction, cancellationToken: cancellationToken);
            await _cashbook.UpdateBankBalanceAsync(bank, -cashbookResult.AmountPosted, connection, transaction, cancellationToken);
            transaction.Commit();
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }
}
