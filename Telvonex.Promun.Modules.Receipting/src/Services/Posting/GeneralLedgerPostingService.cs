/*
 * Posts a receipt's accounting legs to the general ledger, or stages them in mungltr, and reverses
 * them when asked. PostToGeneralLedgerAsync builds balanced legs from three sources: the debtor
 * posting carried in the saga payload, income and VAT credits for vote, job and prepaid lines, and
 * one bank debit. With the GL online, ConvertAsSetAsync moves every leg into the ledger currency,
 * and each leg is then written with its balance update inside one serializable transaction.
 * Otherwise StageGeneralLedgerAsync writes the unconverted legs to mungltr. The returned result,
 * and its Destination in particular, is what CompensateGLPostingAsync later reads to choose
 * between live reversal and staged reversal.
 */
using System.Data;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Posting;

/// <summary>
/// Service for posting receipts to the General Ledger.
/// Handles all GL transaction logic including ledger entry creation and balance updates.
/// </summary>
internal class GeneralLedgerPostingService : IGeneralLedgerPostingService
{
    private readonly IGLPostingRepository _glRepository;
    private readonly IFinancialPeriodService _financialPeriodService;
    private readonly ICashbookRepository _cashbookRepository;
    private readonly IIncomeRepository _incomeRepository;
    private readonly IGeneralLedgerRepository _generalLedgerRepository;
    /// <summary>
    /// Supplies the currency settings. They decide the tender amounts on each leg and whether the
    /// bank is resolved per currency.
    /// </summary>
    private readonly Telvonex.Dalrofen.Shared.Configuration.IDebtorsCurrencyContextProvider _currencyContext;
    /// <summary>
    /// Converts each leg amount into the ledger currency. The result is a LedgerConversion that
    /// says whether a conversion happened.
    /// </summary>
    private readonly ILedgerCurrencyConverter _ledgerConverter;
    /// <summary>
    /// Hands out named connections: "exd" for live ledger writes, "inc" for mungltr staging and its
    /// reversal.
    /// </summary>
    private readonly IConnectionManager _connectionManager;
    private readonly ILogger<GeneralLedgerPostingService> _logger;

    public GeneralLedgerPostingService(
        IGLPostingRepository glRepository,
        IFinancialPeriodService financialPeriodService,
        ICashbookRepository cashbookRepository,
        IIncomeRepository incomeRepository,
        IGeneralLedgerRepository generalLedgerRepository,
        Telvonex.Dalrofen.Shared.Configuration.IDebtorsCurrencyContextProvider currencyContext,
        ILedgerCurrencyConverter ledgerConverter,
        IConnectionManager connectionManager,
        ILogger<GeneralLedgerPostingService> logger)
    {
        // Every dependency is checked here, so a wiring error fails at construction and not
        // partway through a posting.
        _glRepository = glRepository ?? throw new ArgumentNullException(nameof(glRepository));
        _financialPeriodService = financialPeriodService ?? throw new ArgumentNullException(nameof(financialPeriodService));
        _cashbookRepository = cashbookRepository ?? throw new ArgumentNullException(nameof(cashbookRepository));
        _incomeRepository = incomeRepository ?? throw new ArgumentNullException(nameof(incomeRepository));
        _generalLedgerRepository = generalLedgerRepository ?? throw new ArgumentNullException(nameof(generalLedgerRepository));
        _currencyContext = currencyContext ?? throw new ArgumentNullException(nameof(currencyContext));
        _ledgerConverter = ledgerConverter ?? throw new ArgumentNullException(nameof(ledgerConverter));
        _connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Posts a receipt to the General Ledger.
    /// </summary>
    public async Task<GeneralLedgerPostingResult> PostToGeneralLedgerAsync(
        ReceiptPostingSagaPayload payload,
        CancellationToken cancellationToken = default)
    {
        // The parameter name reported is "Receipt". Nothing below checks for a null receipt again.
        var receipt = payload.Receipt ?? throw new ArgumentNullException(nameof(payload.Receipt));
        
        _logger.LogInformation("Starting GL posting for receipt: {ReceiptId}", receipt.ReceiptId);

        // The "mun-gl-iface" entitlement gates GL posting for this council;
        // the second flag selects live posting over staging.
        var (glInterfaceOn, glOnline) = await _incomeRepository.GetGeneralLedgerInterfaceAsync(cancellationToken);
        // When the interface is off, the result is returned before the period check and before any
        // connection is opened. Destination "None" tells the caller that nothing was written.
        if (!glInterfaceOn)
        {
            // Destination records that nothing was posted.
            _logger.LogInformation(
                "GL posting skipped for receipt {ReceiptId}: inccof.mun-gl-iface is off for this council",
                receipt.ReceiptId);
            return new GeneralLedgerPostingResult
            {
                SagaId = payload.SagaId,
                Destination = "None"
            };
        }

        // Validate period is open before posting
        await _financialPeriodService.ValidatePeriodIsOpenAsync(receipt.ReceiptDate, cancellationToken);

        // Collect all GL postings
        var glPostings = new List<GLPostingEntry>();

        // 1. Debtor posting (if debtor account)
        if (payload.DebtorPosting?.GLPostings != null)
        {
            // Debtor legs are taken as supplied, so the payload must already carry them with the
            // same sign convention: positive for a debit, negative for a credit.
            glPostings.AddRange(payload.DebtorPosting.GLPostings);
        }

        // 2. Vote, job and prepaid income (Debit cash, Credit income; VAT separate if applicable)
        foreach (var line in receipt.Lines.Where(l => l.IncomeType is IncomeType.Vote or IncomeType.Job or IncomeType.Prepaid))
        {
            // A vote line credits its own GLAllocation, a job or prepaid line its income code's
            // allocation account. A line whose account does not resolve adds no legs at all. Its
            // share of the bank debit then stays unmatched, and the balance check throws.
            var account = line.IncomeType == IncomeType.Vote
                ? (decimal.TryParse(line.GLAllocation, out var voteAccount) ? voteAccount : (decimal?)null)
                : await _incomeRepository.GetIncomeCodeAllocationAccountAsync(line.IncomeCode ?? string.Empty, cancellationToken);
            // The pattern matches only a non-null value. A vote GLAllocation that does not parse,
            // or a missing allocation account, skips the line's income and VAT legs together.
            if (account is decimal incomeAccount)
            {
                // The income leg gets the net amount, and the VAT leg below gets the rest. For
                // example, Amount 115 with VATAmount 15 credits income with -100 and VAT control
                // with -15, which together credit the full 115.
                var netAmount = line.Amount - line.VATAmount;
                glPostings.Add(new GLPostingEntry
                {
                    AccountNumber = incomeAccount,
                    Amount = -netAmount, // Negative = Credit income account
                    Description = line.Description ?? $"Receipt {receipt.ReceiptNumber}"
                });

                // VAT amount (if this line has VAT)
                if (line.VATAmount > 0)
                {
                    // The VAT control account is read again for each taxed line. If it does not
                    // parse, only the VAT leg is dropped and the income leg stays, so the set
                    // later fails the balance check.
                    var vatControlAccountStr = await _generalLedgerRepository.GetVATControlAccountAsync();
                    if (decimal.TryParse(vatControlAccountStr, out var vatControlAccount))
                    {
                        glPostings.Add(new GLPostingEntry
                        {
                            AccountNumber = vatControlAccount,
                            Amount = -line.VATAmount, // Negative = Credit VAT account
                            Description = $"VAT on receipt {receipt.ReceiptNumber}"
                        });
                    }
                }
            }
        }

        // Process debtor VAT reduction reversals
        if (payload.DebtorPosting != null && payload.DebtorPosting.WasPerformed && payload.DebtorPosting.VatReduction > 0)
        {
            // The two legs below move the debtor's VAT reduction from the provisional account to
            // the control account. Both are added only when both accounts parse, so this pair
            // balances on its own.
            var vatControlAccountStr = await _generalLedgerRepository.GetVATControlAccountAsync();
            var vatProvisionalAccount = await _generalLedgerRepository.GetVATProvisionalAccountAsync();
            
            if (decimal.TryParse(vatControlAccountStr, out var vatControlAcc) && decimal.TryParse(vatProvisionalAccount, out var vatProvAcc))
            {
                glPostings.Add(new GLPostingEntry
                {
                    AccountNumber = vatControlAcc,
                    Amount = payload.DebtorPosting.VatReduction, // Debit VAT control account
                    Description = $"VAT on receipt {receipt.ReceiptNumber}"
                });
                glPostings.Add(new GLPostingEntry
                {
                    AccountNumber = vatProvAcc,
                    Amount = -payload.DebtorPosting.VatReduction, // Credit VAT provisional account (receipts)
                    Description = $"VAT on receipt {receipt.ReceiptNumber}"
                });
            }
        }

        // 3. Bank posting (determined via IncomeCode → Bank → BankAccountNumber)
        var bankAccount = await DetermineBankGLAccountAsync(receipt, cancellationToken);
        // Without a resolvable bank account there is no debit leg. The credits are then left
        // unmatched and the balance check throws.
        if (bankAccount.HasValue)
        {
            // The tender total set here as CurrencyAmount is later used as this leg's share, in
            // place of a share computed from TenderShare.
            glPostings.Add(new GLPostingEntry
            {
                AccountNumber = bankAccount.Value,
                Amount = receipt.TotalAmount, // Debit cash account
                CurrencyAmount = Domain.Receipting.PostingCurrency.TenderTotal(
                    receipt, await _currencyContext.GetAsync(cancellationToken)),
                Description = $"Receipt {receipt.ReceiptNumber}"
            });
        }

        // Validate that we have postings to create
        if (glPostings.Count == 0)
        {
            // This empty result has no Destination set. Compensation returns early because
            // Transactions is empty.
            _logger.LogWarning("No GL postings generated for receipt: {ReceiptId}", receipt.ReceiptId);
            return new GeneralLedgerPostingResult { Transactions = new(), TotalDebit = 0, TotalCredit = 0, SagaId = payload.SagaId };
        }

        // Staging happens before any period lookup or conversion. Staged legs therefore keep their
        // receipt-currency amounts.
        if (!glOnline)
        {
            // GL not online: stage the legs in mungltr instead of posting live.
            return await StageGeneralLedgerAsync(receipt, glPostings, payload.SagaId, cancellationToken);
        }

        // Create GL transactions with transaction safety
        using var connection = await _connectionManager.GetConnectionAsync("exd");
        // Every create and balance call below receives this connection and transaction. All
        // transaction rows and balance updates therefore commit together or roll back together.
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);
        
        try
        {
            // Period, year and month all come from the receipt date. The live rows and balances
            // therefore land in the receipt's own period.
            var period = await _glRepository.CalculateFinancialPeriodAsync(receipt.ReceiptDate, cancellationToken);
            var financialYear = await _glRepository.CalculateFinancialYearAsync(receipt.ReceiptDate, cancellationToken);
            var financialMonth = await _glRepository.CalculateFinancialMonthAsync(receipt.ReceiptDate, cancellationToken);

            var glTransactions = new List<GLTransactionRecord>();
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            // The currency context is read once and reused for every leg's tender share and
            // provenance.
            var currency = await _currencyContext.GetAsync(cancellationToken);

            // Convert all legs to the ledger currency as one set, so that
            // rounding does not unbalance the group.
            var ledgerLegs = await ConvertAsSetAsync(glPostings, receipt.ReceiptDate, cancellationToken);

            // Persist each leg with its ledger amount and currency provenance.
            foreach (var (posting, conversion) in ledgerLegs)
            {
                var ledgerAmount = conversion.LedgerAmount;
                // A leg with no CurrencyAmount gets its share from the absolute amount. The sign
                // is restored below where it is needed.
                var share = posting.CurrencyAmount
                            ?? Domain.Receipting.PostingCurrency.TenderShare(
                                receipt, Math.Abs(posting.Amount), currency);

                string accCCY;
                decimal amtCCYRate, amtCCY;
                // For an unconverted leg, multiplying by Math.Sign keeps a credit's share
                // negative. The provenance amount then has the same sign as the ledger amount.
                if (!conversion.Converted)
                {
                    // Not converted: derive the provenance from the receipt's
                    // tender currency and the leg's signed share.
                    var provenance = Domain.Receipting.PostingCurrency.Provenance(
                        receipt, posting.Amount, Math.Sign(posting.Amount) * share, currency);
                    accCCY = provenance.code; amtCCYRate = provenance.rate; amtCCY = provenance.currencyAmount;
                }
                else
                {
                    // Converted: carry the converter's debtors currency, rate and amount.
                    accCCY = conversion.DebtorsCurrency;
                    amtCCYRate = conversion.CrossRate;
                    amtCCY = conversion.DebtorsAmount;
                }

                // The returned record number is kept in the result so the posted rows can be
                // identified. "RE" is the type code for these rows, and reversals use "RV".
                var recordNumber = await _glRepository.CreateGLTransactionAsync(
                    posting.AccountNumber, period, ledgerAmount, posting.Description, payload.SagaId, receipt.ReceiptDate, "RE", connection, transaction,
                    accCCY, amtCCYRate, amtCCY, cancellationToken);

                // The account balance for the year and month moves by the same ledger amount as
                // the transaction row, inside the same transaction.
                await _glRepository.UpdateGLBalanceAsync(posting.AccountNumber, financialYear, financialMonth, ledgerAmount, connection, transaction, cancellationToken);

                // The record stores the ledger amount, the one actually posted, so a reversal
                // negates exactly that figure.
                glTransactions.Add(new GLTransactionRecord
                {
                    AccountNumber = posting.AccountNumber,
                    Period = period,
                    RecordNumber = recordNumber,
                    Amount = ledgerAmount,
                    TransactionType = posting.IsDebit ? "Debit" : "Credit"
                });

                // Legs not flagged IsDebit are added to credits by absolute value. The totals are
                // in ledger currency and already include any residue carried by ConvertAsSetAsync.
                if (posting.IsDebit) totalDebit += ledgerAmount; else totalCredit += Math.Abs(ledgerAmount);
            }

            // Integrity check: debits and credits must balance
            if (Math.Abs(totalDebit - totalCredit) > new decimal(1, 0, 0, false, 2))
            {
                throw new InvalidOperationException(
                    $"GL postings out of balance: Debit={totalDebit}, Credit={totalCredit}");
            }

            // The commit comes only after the balance check has passed.
            transaction.Commit();
            
            _logger.LogInformation(
                "GL posting completed: {TransactionCount} transactions, Debit={TotalDebit}, Credit={TotalCredit}",
                glTransactions.Count, totalDebit, totalCredit);

            return new GeneralLedgerPostingResult
            {
                Transactions = glTransactions,
                TotalDebit = totalDebit,
                TotalCredit = totalCredit,
                SagaId = payload.SagaId
            };
        }
        catch (Exception ex)
        {
            // The rollback undoes the partial writes. Rethrowing lets the caller see the failure,
            // and no result is returned.
            transaction.Rollback();
            _logger.LogError(ex, "Error during GL posting for receipt: {ReceiptId}", receipt.ReceiptId);
            throw;
        }
    }

    /// <summary>
    /// Converts every leg into the ledger currency and returns each leg paired
    /// with its conversion.
    /// </summary>
    /// <remarks>
    /// Legs are converted as one set: any rounding residue between the converted
    /// debits and credits is carried by the largest debit leg, so the group
    /// stays balanced in the ledger currency.
    /// </remarks>
    private async Task<List<(GLPostingEntry Posting, LedgerConversion Conversion)>> ConvertAsSetAsync(
        List<GLPostingEntry> glPostings, DateTime date, CancellationToken cancellationToken)
    {
        // Credit legs carry negative amounts - negate them for the credit sum.
        var debitSum = glPostings.Where(p => p.IsDebit).Sum(p => p.Amount);
        // The source amounts are checked for balance within 0.01 before any converter call, so an
        // unbalanced set never reaches conversion.
        var creditSum = glPostings.Where(p => p.IsCredit).Sum(p => -p.Amount);
        if (Math.Abs(debitSum - creditSum) > new decimal(1, 0, 0, false, 2))
        {
            throw new InvalidOperationException(
                $"GL postings out of balance: Debit={debitSum}, Credit={creditSum}");
        }

        // The list keeps the order of glPostings, so each leg stays paired with its own
        // conversion.
        var legs = new List<(GLPostingEntry Posting, LedgerConversion Conversion)>(glPostings.Count);
        foreach (var posting in glPostings)
        {
            // Legs are converted one at a time, each with the same date.
            legs.Add((posting, await _ledgerConverter.ToLedgerAsync(posting.Amount, date, cancellationToken)));
        }
        // When no leg was converted, the list is returned as converted, with no residue check.
        if (!legs.Any(l => l.Conversion.Converted))
        {
            return legs;
        }

        var ledgerDebit = legs.Where(l => l.Posting.IsDebit).Sum(l => l.Conversion.LedgerAmount);
        var ledgerCredit = legs.Where(l => l.Posting.IsCredit).Sum(l => -l.Conversion.LedgerAmount);
        // The residue is the credit total minus the debit total after conversion. Adding it to a
        // debit leg makes the two totals equal.
        var residue = ledgerCredit - ledgerDebit;
        if (residue == 0) return legs;

        // The residue may not exceed 0.01 per leg. With 4 legs, a residue up to 0.04 is absorbed,
        // and anything larger throws.
        if (Math.Abs(residue) > new decimal(1, 0, 0, false, 2) * legs.Count)
        {
            throw new InvalidOperationException(
                $"GL conversion residue {residue} exceeds rounding on {legs.Count} legs: Debit={ledgerDebit}, Credit={ledgerCredit}");
        }

        // The leg's index is kept so the tuple can be replaced in place. First needs at least one
        // debit leg to exist.
        var anchor = legs
            .Select((leg, index) => (leg, index))
            .Where(x => x.leg.Posting.IsDebit)
            .OrderByDescending(x => x.leg.Conversion.LedgerAmount)
            .First().index;
        var (anchorLeg, anchorConversion) = legs[anchor];
        // Only the anchor leg's conversion is replaced, by a copy made with with. For example,
        // converted debits of 54.37 and credits of 54.36 give a residue of -0.01, and the largest
        // debit becomes 0.01 lower.
        legs[anchor] = (anchorLeg, anchorConversion with
        {
            // The residue lands on the largest debit leg.
            LedgerAmount = anchorConversion.LedgerAmount + residue
        });
        // The receiving account is logged so the adjusted leg can be traced.
        _logger.LogDebug(
            "GL conversion residue {Residue} carried by account {Account}",
            residue, anchorLeg.AccountNumber);
        return legs;
    }

    /// <summary>
    /// Stages GL entries in mungltr when the GL is not online, in one
    /// transaction with the saga id recorded for compensation and traceability.
    /// </summary>
    private async Task<GeneralLedgerPostingResult> StageGeneralLedgerAsync(
        Receipt receipt,
        List<GLPostingEntry> glPostings,
        decimal sagaId,
        CancellationToken cancellationToken)
    {
        // Staging goes through the income connection.
        using var connection = await _connectionManager.GetConnectionAsync("inc");
        // Serializable isolation holds for every staged row of this receipt. The rows are written
        // only if the commit is reached.
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);

        try
        {
            var staged = new List<GLTransactionRecord>();
            decimal totalDebit = 0;
            decimal totalCredit = 0;

            foreach (var posting in glPostings)
            {
                // The invariant culture keeps the account text independent of the server's decimal
                // separator. Amount and the debit flag are passed separately.
                await _incomeRepository.StageGeneralLedgerEntryAsync(
                    posting.AccountNumber.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    posting.Amount,
                    posting.IsDebit,
                    sagaId,
                    receipt.ReceiptDate,
                    posting.Description,
                    receipt.OperatorCode,
                    connection,
                    transaction,
                    cancellationToken);

                // Staged records have no Period or RecordNumber. Their Amount is in receipt
                // currency, and compensation negates it as it stands.
                staged.Add(new GLTransactionRecord
                {
                    AccountNumber = posting.AccountNumber,
                    Amount = posting.Amount,
                    TransactionType = posting.IsDebit ? "Debit" : "Credit"
                });

                // Here the balance check runs on the unconverted amounts, with the same 0.01
                // tolerance.
                if (posting.IsDebit) totalDebit += posting.Amount; else totalCredit += Math.Abs(posting.Amount);
            }

            // The rows are already written inside the transaction, so an imbalance throws and the
            // catch rolls them all back.
            if (Math.Abs(totalDebit - totalCredit) > new decimal(1, 0, 0, false, 2))
            {
                throw new InvalidOperationException(
                    $"GL postings out of balance: Debit={totalDebit}, Credit={totalCredit}");
            }

            transaction.Commit();

            _logger.LogInformation(
                "GL entries staged in mungltr for receipt {ReceiptId}: {Count} entries, Debit={Debit}, Credit={Credit}",
                receipt.ReceiptId, staged.Count, totalDebit, totalCredit);

            // Destination "Staged" is the value that routes compensation to
            // CompensateStagedGLAsync.
            return new GeneralLedgerPostingResult
            {
                Transactions = staged,
                TotalDebit = totalDebit,
                TotalCredit = totalCredit,
                SagaId = sagaId,
                Destination = "Staged"
            };
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            _logger.LogError(ex, "Error staging GL entries for receipt: {ReceiptId}", receipt.ReceiptId);
            throw;
        }
    }

    /// <summary>
    /// Compensates a failed GL posting by reversing the created transactions.
    /// </summary>
    public async Task CompensateGLPostingAsync(
        GeneralLedgerPostingResult glResult,
        CancellationToken cancellationToken = default)
    {
        // Nothing to reverse means no connection is opened at all.
        if (glResult.Transactions.Count == 0)
        {
            _logger.LogDebug("GL posting compensation skipped - no transactions were created");
            return;
        }

        _logger.LogInformation("Compensating GL posting: {TransactionCount} transactions", glResult.Transactions.Count);

        // Staged entries never reached the ledger, so they are reversed in mungltr.
        if (glResult.Destination == "Staged")
        {
            // Staged results never touch the "exd" connection. They are reversed by new mungltr
            // entries instead.
            await CompensateStagedGLAsync(glResult, cancellationToken);
            return;
        }

        using var connection = await _connectionManager.GetConnectionAsync("exd");
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);

        try
        {
            // Reverse in today's period.
            var period = await _glRepository.CalculateFinancialPeriodAsync(DateTime.Today, cancellationToken);
            var financialYear = await _glRepository.CalculateFinancialYearAsync(DateTime.Today, cancellationToken);
            var financialMonth = await _glRepository.CalculateFinancialMonthAsync(DateTime.Today, cancellationToken);
            
            // Every recorded transaction gets an opposite-signed transaction and balance update.
            // Posted 54.36 is reversed with -54.36, and the currency provenance is left empty with
            // zero rate and amount.
            foreach (var originalTxn in glResult.Transactions)
            {
                // Create a reversing transaction with the opposite amount
                await _glRepository.CreateGLTransactionAsync(
                    originalTxn.AccountNumber, 
                    period, 
                    -originalTxn.Amount, 
                    "Reversal - Saga compensation", 
                    glResult.SagaId,
                    DateTime.Today,
                    "RV",
                    connection, 
                    transaction,
                    "", // AccCCY
                    0.0m, // AmtCCYRate
                    0.0m, // AmtCCY
                    cancellationToken);

                // The balance update uses the same negated amount as the reversal row, so the
                // account's net movement for the saga comes to zero.
                await _glRepository.UpdateGLBalanceAsync(originalTxn.AccountNumber, financialYear, financialMonth, -originalTxn.Amount, connection, transaction, cancellationToken);
            }

            // All reversals commit together. A failure on any one of them rolls back the whole
            // set.
            transaction.Commit();
            
            _logger.LogInformation("GL posting compensated successfully");
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            _logger.LogError(ex, "Error compensating GL posting");
            throw;
        }
    }

    /// <summary>
    /// Reverses staged GL entries by staging opposite entries in mungltr.
    /// </summary>
    private async Task CompensateStagedGLAsync(GeneralLedgerPostingResult glResult, CancellationToken cancellationToken)
    {
        // Reversal uses the same "inc" connection that staging used.
        using var connection = await _connectionManager.GetConnectionAsync("inc");
        using var transaction = connection.BeginTransaction(IsolationLevel.Serializable);

        try
        {
            foreach (var stagedTxn in glResult.Transactions)
            {
                // The amount is negated and the debit flag inverted from TransactionType. A staged
                // debit of 115 is re-staged as -115 with IsDebit false, dated today and with an
                // empty operator code.
                await _incomeRepository.StageGeneralLedgerEntryAsync(
                    stagedTxn.AccountNumber.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    -stagedTxn.Amount,
                    stagedTxn.TransactionType != "Debit",
                    glResult.SagaId,
                    DateTime.Today,
                    "Reversal - Saga compensation",
                    string.Empty,
                    connection,
                    transaction,
                    cancellationToken);
            }

            transaction.Commit();

            _logger.LogInformation("Staged GL posting compensated successfully");
        }
        catch (Exception ex)
        {
            transaction.Rollback();
            _logger.LogError(ex, "Error compensating staged GL posting");
            throw;
        }
    }

    /// <summary>
    /// Determines the bank GL account from receipt IncomeCode.
    /// </summary>
    private async Task<decimal?> DetermineBankGLAccountAsync(Receipt receipt, CancellationToken cancellationToken)
    {
        // Step 1: Get income code from receipt's first line
        var line = receipt.Lines.FirstOrDefault();
        if (line == null)
        {
            _logger.LogWarning("Receipt has no lines, cannot determine bank account");
            return null;
        }

        var incomeCode = line.IncomeCode;
        // A null or empty code gives no bank account, and the receipt then fails the balance
        // check.
        if (string.IsNullOrEmpty(incomeCode))
        {
            _logger.LogWarning("Receipt line has no income code, cannot determine bank account");
            return null;
        }

        // Step 2: Get bank code from income code. With multi-currency posting
        // enabled, resolve the bank for the receipt's currency first
        // (municf-banks), falling back to municf.bank.
        int? bankId;
        // With multi-currency posting, the bank is looked up for the receipt's currency first.
        if ((await _currencyContext.GetAsync(cancellationToken)).MultiCurrencyPostingEnabled)
        {
            bankId = await _incomeRepository.GetBankCodeForCurrencyAsync(
                incomeCode, receipt.CurrencyCode, cancellationToken);
            // A zero bank id counts as not found, just as a null does, and triggers the fallback.
            if (!bankId.HasValue || bankId.Value == 0)
            {
                _logger.LogWarning(
                    "No bank code found in municf-banks for income code {IncomeCode}, currency {Currency}. Falling back to municf.bank",
                    incomeCode, receipt.CurrencyCode);
                bankId = await _incomeRepository.GetBankCodeFromIncomeCodeAsync(incomeCode, cancellationToken);
            }
        }
        else
        {
            bankId = await _incomeRepository.GetBankCodeFromIncomeCodeAsync(incomeCode, cancellationToken);
        }
        // The zero test applies to both paths, so a bank id of 0 is never used to look up an
        // account.
        if (!bankId.HasValue || bankId.Value == 0)
        {
            _logger.LogWarning("No bank code found for income code {IncomeCode}", incomeCode);
            return null;
        }

        // Step 3: Get GL account from bank
        var glAccountStr = await _cashbookRepository.GetBankGLAccountAsync(bankId.Value, cancellationToken);
        if (string.IsNullOrEmpty(glAccountStr))
        {
            _logger.LogWarning("No GL account found for bank {BankId}, income code {IncomeCode}", bankId.Value, incomeCode);
            return null;
        }

        // Text that does not parse as a decimal is logged and gives null, the same outcome as a
        // missing account.
        if (decimal.TryParse(glAccountStr, out var glAccount))
        {
            _logger.LogDebug(
                "Determined bank GL account: IncomeCode={IncomeCode}, Bank={BankId}, GLAccount={GLAccount}",
                incomeCode, bankId.Value, glAccount);
            return glAccount;
        }

        _logger.LogWarning("Invalid GL account format for bank {BankId}: {GLAccount}", bankId.Value, glAccountStr);
        return null;
    }
}
