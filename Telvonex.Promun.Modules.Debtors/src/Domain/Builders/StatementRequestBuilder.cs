/*
 * Fluent builder that gathers an account range, a statement date and filter options and turns them
 * into a GenerateStatementsCommand for GenerateStatementsHandler. The setters store values and
 * check only the sign; checks across fields are left to Validate, which runs when streaming
 * starts. StreamAsync passes each statement from the handler straight through, while GenerateAsync
 * buffers the same stream into a list. The filter options are copied into a StatementFilter, and
 * the setters keep the include and exclude zero-balance flags from both being true.
 */
using Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Builders;

public class StatementRequestBuilder
{
    /// <summary>
    /// When both bounds are zero, no range counts as set, and Validate treats that pair as missing.
    /// </summary>
    private decimal _startAccount;
    private decimal _endAccount;
    private DateTime? _statementDate;
    private DateTime? _dueDate;
    private string? _language;
    private decimal? _minimumBalance;
    private bool _requireTransactionActivity;
    private bool _includeZeroBalance;
    private bool _excludeZeroBalance;
    /// <summary>
    /// The print flag is respected unless IgnorePrintFlag is called.
    /// </summary>
    private bool _respectPrintFlag = true;
    private Func<ConsumerInformation, bool>? _customFilter;

    internal StatementRequestBuilder() { }

    /// <summary>
    /// The order of the bounds is not checked here; Validate rejects a start greater than the end
    /// when streaming begins.
    /// </summary>
    public StatementRequestBuilder WithAccountRange(decimal startAccount, decimal endAccount)
    {
        if (startAccount < 0)
            throw new ArgumentException("Account number cannot be negative.", nameof(startAccount));
        if (endAccount < 0)
            throw new ArgumentException("Account number cannot be negative.", nameof(endAccount));
        
        _startAccount = startAccount;
        _endAccount = endAccount;
        return this;
    }

    public StatementRequestBuilder OnDate(DateTime date)
    {
        _statementDate = date;
        return this;
    }

    public StatementRequestBuilder DueBy(DateTime date)
    {
        _dueDate = date;
        return this;
    }

    public StatementRequestBuilder WithMinimumBalance(decimal amount)
    {
        if (amount < 0)
            throw new ArgumentException("Minimum balance cannot be negative.", nameof(amount));
        
        _minimumBalance = amount;
        return this;
    }

    public StatementRequestBuilder RequireTransactionActivity()
    {
        _requireTransactionActivity = true;
        return this;
    }

    /// <summary>
    /// Each of these setters clears the opposite flag, so whichever of IncludeZeroBalance and
    /// ExcludeZeroBalance is called last wins; if neither is called, both flags stay false.
    /// </summary>
    public StatementRequestBuilder IncludeZeroBalance()
    {
        _includeZeroBalance = true;
        _excludeZeroBalance = false;
        return this;
    }

    public StatementRequestBuilder ExcludeZeroBalance()
    {
        _excludeZeroBalance = true;
        _includeZeroBalance = false;
        return this;
    }

    public StatementRequestBuilder IgnorePrintFlag()
    {
        _respectPrintFlag = false;
        return this;
    }

    public StatementRequestBuilder InLanguage(string language)
    {
        _language = language;
        return this;
    }

    /// <summary>
    /// Only the last filter passed is kept, because a later call replaces an earlier one.
    /// </summary>
    public StatementRequestBuilder WithCustomFilter(Func<ConsumerInformation, bool> filter)
    {
        _customFilter = filter;
        return this;
    }

    /// <summary>
    /// Streams statements one at a time as they are generated.
    /// Recommended for high-volume processing to minimize memory usage.
    /// </summary>
    /// <param name="serviceProvider">Service provider containing required services</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Async enumerable of statements</returns>
    public async IAsyncEnumerable<Statement> StreamAsync(
        IServiceProvider serviceProvider,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken cancellationToken = default)
    {
        // This is an async iterator, so Validate and the handler lookup run on the first
        // MoveNextAsync, not when StreamAsync is called, and invalid state surfaces only when
        // enumeration starts.
        Validate();

        var handler = serviceProvider.GetRequiredService<GenerateStatementsHandler>();
        var command = BuildCommand();

        // Because of EnumeratorCancellation, a token supplied through WithCancellation is combined
        // with the parameter, and the resulting token is passed on to the handler.
        await foreach (var statement in handler.StreamAsync(command, cancellationToken))
            yield return statement;
    }

    /// <summary>
    /// Generates all statements and returns them as a list.
    /// WARNING: May use significant memory for large batches.
    /// Consider using StreamAsync() for large datasets.
    /// </summary>
    /// <param name="serviceProvider">Service provider containing required services</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>List of generated statements</returns>
    public async Task<List<Statement>> GenerateAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Validation errors and handler exceptions are thrown out of the await foreach below, and
        // no partial list is returned when that happens.
        var statements = new List<Statement>();
        
        await foreach (var statement in StreamAsync(serviceProvider, cancellationToken))
            statements.Add(statement);
        
        return statements;
    }

    private void Validate()
    {
        if (!_statementDate.HasValue)
            throw new InvalidOperationException("Statement date is required. Call OnDate() before GenerateAsync().");

        // Only the pair 0 and 0 counts as unset, so a range from 0 to 100 passes this check.
        if (_startAccount == 0 && _endAccount == 0)
            throw new InvalidOperationException("Account range is required. Call WithAccountRange() before GenerateAsync().");

        // For example, a range from 500 to 100 throws here, while a range from 100 to 100 is
        // accepted.
        if (_startAccount > _endAccount)
            throw new InvalidOperationException("Start account cannot be greater than end account.");
    }

    private GenerateStatementsCommand BuildCommand()
    {
        // The null-forgiving operator relies on Validate having confirmed the statement date
        // first. Without DueBy, DueDate is default(DateTime). Without InLanguage, the language is
        // "E". MinimumBalance stays null when WithMinimumBalance was not called, which keeps an
        // unset minimum distinct from zero.
        return new GenerateStatementsCommand
        {
            StartAccount = _startAccount,
            EndAccount = _endAccount,
            StatementDate = _statementDate!.Value,
            DueDate = _dueDate ?? default,
            Language = _language ?? "E",

            // Filter criteria
            Filter = new StatementFilter
            {
                MinimumBalance = _minimumBalance,
                RequireTransactionActivity = _requireTransactionActivity,
                IncludeZeroBalance = _includeZeroBalance,
                ExcludeZeroBalance = _excludeZeroBalance,
                RespectPrintFlag = _respectPrintFlag,
                CustomFilter = _customFilter
            }
        };
    }
}
