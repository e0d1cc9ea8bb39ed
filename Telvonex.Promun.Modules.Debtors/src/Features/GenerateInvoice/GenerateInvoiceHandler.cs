/*
 * Builds an invoice as a Statement for one transaction on one account. It loads the account, picks
 * the statement language, and finds the transaction by date and reference in that language. It
 * then reads balances, balance types and company settings. The single transaction goes to the
 * balance calculator, and the balances go to the age-analysis calculator. A missing account or
 * transaction throws InvalidOperationException before anything is built; missing settings become
 * empty strings.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.GenerateInvoice;

/// <summary>
/// Builds a one-account statement holding a single transaction, found by date and reference, with
/// the account's balances and age analysis.
/// </summary>
internal sealed class GenerateInvoiceHandler(
    IConsumerRepository consumerRepository,
    ITransactionRepository transactionRepository,
    IConfigurationRepository configurationRepository,
    IBalanceCalculator balanceCalculator,
    IAgeAnalysisCalculator ageAnalysisCalculator,
    ILogger<GenerateInvoiceHandler> logger)
{
    public async Task<GenerateInvoiceResult> HandleAsync(GenerateInvoiceCommand command, CancellationToken cancellationToken = default)
    {
        // The account must exist first, because its language is needed for the transaction
        // look-up.
        var consumer = await consumerRepository.GetConsumerAccountAsync(command.AccountNumber, cancellationToken)
            ?? throw new InvalidOperationException($"Consumer account {command.AccountNumber} not found.");

        // A blank language falls back to "E"; otherwise it is trimmed, so a padded code still
        // matches.
        var language = string.IsNullOrWhiteSpace(consumer.Language) ? "E" : consumer.Language.Trim();
        var transaction = await transactionRepository.GetTransactionByReferenceAsync(
                command.AccountNumber, command.TransactionDate, command.TransactionReference, language, cancellationToken)
            ?? throw new InvalidOperationException(
                $"Transaction {command.TransactionReference} of {command.TransactionDate:yyyy-MM-dd} not found on account {command.AccountNumber}.");

        var balances = await consumerRepository.GetConsumerBalancesAsync(command.AccountNumber, cancellationToken);
        var balanceTypes = await consumerRepository.GetBalanceTypesAsync(cancellationToken);
        // The list holds only this transaction, so the balance summary reflects this one invoice
        // rather than the whole account history.
        var transactions = new List<TransactionLine> { transaction };

        var companyConfig = await configurationRepository.GetCompanyConfigurationAsync(cancellationToken);
        // Absent header and footer parameters become empty strings, so the statement still builds.
        var header = await configurationRepository.GetParameterValueAsync("STATEMENT_HEADER", cancellationToken) ?? string.Empty;
        var footer = await configurationRepository.GetParameterValueAsync("STATEMENT_FOOTER", cancellationToken) ?? string.Empty;
        var currencyCode = await configurationRepository.GetBaseCurrencyCodeAsync(cancellationToken) ?? string.Empty;

        logger.LogDebug("Generating invoice for account {AccountNumber}, transaction {Reference}",
            command.AccountNumber, command.TransactionReference);

        // The invoice and due dates come from the command, not from a billing cycle.
        var invoice = new Statement
        {
            Header = new StatementHeader
            {
                StatementDate = command.InvoiceDate,
                DueDate = command.DueDate,
                CompanyName = companyConfig?.Name ?? string.Empty,
                CompanyAddress1 = companyConfig?.Address1 ?? string.Empty,
                CompanyAddress2 = companyConfig?.Address2 ?? string.Empty,
                CompanyAddress3 = companyConfig?.Address3 ?? string.Empty,
                HeaderMessage = header,
                FooterMessage = footer,
                CurrencyCode = currencyCode,
                Period = command.InvoiceDate.Year * 100 + command.InvoiceDate.Month
            },
            Consumer = consumer,
            Transactions = transactions,
            Balances = balanceCalculator.CalculateBalanceSummary(balances, transactions),
            AgeAnalysis = ageAnalysisCalculator.CalculateAgeAnalysis(balances, balanceTypes, consumer.MonthlyOrYearly, 0)
        };

        return new GenerateInvoiceResult { Invoice = invoice };
    }
}
