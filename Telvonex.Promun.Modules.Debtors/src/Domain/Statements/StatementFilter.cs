using System;
using System.Linq;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Filters for statement generation.
/// </summary>
public record StatementFilter
{
    /// <summary>
    /// Minimum balance to include.
    /// </summary>
    public decimal? MinimumBalance { get; init; }

    /// <summary>
    /// Whether to only include consumers with transactions.
    /// </summary>
    public bool RequireTransactionActivity { get; init; }

    /// <summary>
    /// Whether to include consumers with zero balance.
    /// </summary>
    public bool IncludeZeroBalance { get; init; }

    /// <summary>
    /// Whether to exclude consumers with zero balance.
    /// </summary>
    public bool ExcludeZeroBalance { get; init; }

    /// <summary>
    /// Whether to respect PrintFlag from consumer profile.
    /// </summary>
    public bool RespectPrintFlag { get; init; } = true;

    /// <summary>
    /// Custom filter function.
    /// </summary>
    public Func<ConsumerInformation, bool>? CustomFilter { get; init; }
}
