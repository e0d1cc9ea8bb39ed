namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>Result of comparing the modules' required tables and columns with the databases.</summary>
public sealed class SchemaValidationReport
{
    public List<DatabaseValidationResult> Databases { get; init; } = [];
    public DateTime ValidatedAt { get; init; } = DateTime.UtcNow;

    public bool HasIssues => Databases.Any(d => !d.IsConnected || d.MissingTableCount > 0 || d.TablesWithMissingColumnsCount > 0);
}

public sealed class DatabaseValidationResult
{
    public string DatabaseName { get; init; } = string.Empty;
    public bool IsConnected { get; init; }
    public string? ConnectionError { get; init; }
    public List<TableValidationResult> Tables { get; init; } = [];

    public int MissingTableCount => Tables.Count(t => t.IsMissing);
    public int TablesWithMissingColumnsCount => Tables.Count(t => !t.IsMissing && t.MissingColumns.Count > 0);
}

public sealed class TableValidationResult
{
    /// <summary>Bare table name, e.g. <c>incparm</c>.</summary>
    public string TableName { get; init; } = string.Empty;
    /// <summary>As the entity names it, e.g. <c>PUB.incparm</c>.</summary>
    public string FullTableName { get; init; } = string.Empty;
    public string ModuleName { get; init; } = string.Empty;
    public bool IsMissing { get; init; }
    public int ExpectedColumnCount { get; init; }
    public List<string> PresentColumns { get; init; } = [];
    /// <summary>The absent columns; for a missing table, every expected column.</summary>
    public List<ExpectedColumn> MissingColumns { get; init; } = [];
}

public sealed record ExpectedColumn(string Name, string ClrType, string SuggestedOpenEdgeType);

/// <summary>Holds the latest report (startup run or admin page run) for the page and /health/schema.</summary>
public sealed class SchemaValidationState
{
    public SchemaValidationReport? LastReport { get; set; }
}
