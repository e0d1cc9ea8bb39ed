using System.Runtime.CompilerServices;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;

/// <summary>
/// Gathers what every statement of a run shares (balance types, company, header and footer
/// messages, base currency, period and its balance slot, due date) and streams the statements the
/// batch processor builds.
/// </summary>
internal sealed class GenerateStatementsHandler(
    IConsumerRepository consumerRepository,
    ITransactionRepository transactionRepository,
    IConfigurationRepository configurationRepository,
    IBillingPeriodsCache billingPeriodsCache,
    IStatementBatchProcessor batchProcessor,
    ILogger<GenerateStatementsHandler> logger)
{
    public async IAsyncEnumerable<Statement> StreamAsync(
        GenerateStatementsCommand command,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var period = command.StatementDate.Year * 100 + command.StatementDate.Month;

        var balanceTypes = await consumerRepository.GetBalanceTypesAsync(cancellationToken);
        var companyConfig = await configurationRepository.GetCompanyConfigurationAsync(cancellationToken);
        var header = await configurationRepository.GetParameterValueAsync("STATEMENT_HEADER", cancellationToken) ?? string.Empty;
        var footer = await configurationRepository.GetParameterValueAsync("STATEMENT_FOOTER", cancellationToken) ?? string.Empty;
        var currencyCode = await configurationRepository.GetBaseCurrencyCodeAsync(cancellationToken) ?? string.Empty;

        // Balance slots run newest first like the billing periods, so a period's place in that
        // list is its slot; a period not in the list (the open one) reads from slot 0.
        var periods = await billingPeriodsCache.GetBillingPeriodsAsync(12, cancellationToken);
        var slotOffset = Math.Max(0, periods.ToList().FindIndex(p => p.Period == period));
        var isPastPeriod = await transactionRepository.HasTransactionsForPeriodAsync(period, cancellationToken);

        if (command.DueDate == default)
        {
            var dueDate = await configurationRepository.GetDueDateForPeriodAsync(period, cancellationToken);
            if (dueDate.HasValue)
                command = command with { DueDate = dueDate.Value };
        }

        logger.LogInformation(
            "Generating statements for accounts {StartAccount}-{EndAccount}, period {Period} (slot {Slot}, past={IsPast})",
            command.StartAccount, command.EndAccount, period, slotOffset, isPastPeriod);

        await foreach (var statement in batchProcessor.ProcessBatchAsync(
            command, balanceTypes, companyConfig, header, footer, currencyCode, period, slotOffset, isPastPeriod, cancellationToken))
        {
            yield return statement;
        }
    }
}
