using System.ComponentModel.DataAnnotations;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.Modules.Debtors.Features.GenerateStatements;

/// <summary>
/// Range of consumer accounts (inclusive) to generate statements for.
/// </summary>
internal record GenerateStatementsCommand
{
    /// <summary>
    /// Both bounds are inclusive.
    /// </summary>
    public decimal StartAccount { get; init; }

    public decimal EndAccount { get; init; }

    public DateTime StatementDate { get; init; }

    public DateTime DueDate { get; init; }

    /// <summary>
    /// Statement language code; defaults to "E".
    /// </summary>
    public string Language { get; init; } = "E";

    /// <summary>
    /// Never null by default; an empty filter is used when none is given.
    /// </summary>
    public StatementFilter Filter { get; init; } = new();
}
