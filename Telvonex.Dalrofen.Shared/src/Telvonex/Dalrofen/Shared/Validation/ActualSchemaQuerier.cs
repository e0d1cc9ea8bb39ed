using System.Data;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
/// Reads the actual schema of an OpenEdge database: the tables owned by
/// <c>PUB</c>, their columns, column widths and (where readable) data types.
///
/// The walker is connection-free — the caller owns connection lifecycle.
///
/// The catalog path queries <c>SYSPROGRESS.SYSTABLES</c> and
/// <c>SYSPROGRESS.SYSCOLUMNS</c> for every <c>PUB</c> table. Falls back to
/// per-table <c>SELECT TOP 1 * FROM PUB.table</c> probing if the catalog is
/// unavailable.
/// </summary>
internal static class ActualSchemaQuerier
{
    /// <summary>
    /// Queries tables, columns, widths and data types from the
    /// connection-provided OpenEdge session via the <c>SYSPROGRESS</c>
    /// catalog. Falls back to per-table <c>SELECT TOP 1 *</c> probing of
    /// <paramref name="tablesToCheck"/> when the catalog is unavailable.
    /// </summary>
    public static async Task<ActualDatabaseSchema> QuerySchemaAsync(
        IDbConnection connection,
        IEnumerable<string> tablesToCheck,
        ILogger? logger = null,
        CancellationToken ct = default)
    {
        // Tables, widths and types are keyed by lowercased, trimmed names on both paths, so
        // callers can compare names without caring about case or padding.
        var result = new ActualDatabaseSchema();

        // Any failure of the catalog path returns false and switches to probing. This includes
        // both column queries failing.
        var readViaCatalog = await TryQueryViaCatalogAsync(connection, result, logger, ct);
        if (readViaCatalog)
        {
            return result;
        }

        // Catalog not available — fall back to per-table probe
        logger?.LogDebug("SYSPROGRESS catalog not available, falling back to per-table probing");
        // The result passed in may already hold table names from the catalog's table query. Probed
        // tables overwrite their entries.
        await ProbeTablesAsync(connection, tablesToCheck, result, logger, ct);

        return result;
    }

    private static async Task<bool> TryQueryViaCatalogAsync(
        IDbConnection connection,
        ActualDatabaseSchema result,
        ILogger? logger,
        CancellationToken ct)
    {
        try
        {
            // Step 1: list all tables in PUB
            using (var tableCmd = connection.CreateCommand())
            {
                tableCmd.CommandText = """
                    SELECT "_File-Name"
                    FROM SYSPROGRESS.SYSTABLES
                    WHERE "_Owner" = 'PUB'
                    """;
                // This reader stays open until the outer using block ends, so it is still open
                // while the column query runs.
                using var tableReader = await ExecuteReaderAsync(tableCmd, ct);
                while (tableReader.Read())
                {
                    // Names are lowercased here because the column sets created in this method use
                    // the default case-sensitive comparer.
                    var name = tableReader.GetString(0).Trim().ToLowerInvariant();
                    // Each table starts with an empty column set, so a table with no PUB columns
                    // still shows up as present.
                    result.Tables[name] = new HashSet<string>();
                }

                // Step 2: widths + data-types for every column in PUB.
                using (var colCmd = connection.CreateCommand())
                {
                    colCmd.CommandText = """
                        SELECT "_File-Name", "_Field-Name", "_Width", "_Data-Type"
                        FROM SYSPROGRESS.SYSCOLUMNS
                        WHERE "_Owner" = 'PUB'
                        """;
                    bool hasTypes = true;
                    IDataReader colReader;
                    try
                    {
                        // If the query with _Data-Type fails, it is retried without that column.
                        // If the retry also fails, the outer catch sends the caller to probing.
                        colReader = await ExecuteReaderAsync(colCmd, ct);
                    }
                    catch (Exception ex)
                    {
                        logger?.LogDebug(ex, "SYSCOLUMNS has no readable _Data-Type; reading widths only");
                        hasTypes = false;
                        colCmd.CommandText = """
                            SELECT "_File-Name", "_Field-Name", "_Width"
                            FROM SYSPROGRESS.SYSCOLUMNS
                            WHERE "_Owner" = 'PUB'
                            """;
                        colReader = await ExecuteReaderAsync(colCmd, ct);
                    }
                    using (colReader)
                    {
                        while (colReader.Read())
                        {
                            var fileName = colReader.GetString(0).Trim().ToLowerInvariant();
                            var fieldName = colReader.GetString(1).Trim().ToLowerInvariant();
                            // A NULL width is stored as 0, not left out.
                            var width = colReader.IsDBNull(2) ? 0 : Convert.ToInt32(colReader.GetValue(2));
                            // Index 3 is read only when the typed query succeeded, because the
                            // fallback query returns just three columns.
                            var dataType = (hasTypes && !colReader.IsDBNull(3))
                                ? colReader.GetValue(3)?.ToString()?.Trim()
                                : null;

                            // A column whose table was not listed by the table query still gets
                            // its own table entry.
                            if (!result.Tables.TryGetValue(fileName, out var cols))
                            {
                                cols = new HashSet<string>();
                                result.Tables[fileName] = cols;
                            }
                            cols.Add(fieldName);

                            if (!result.ColumnWidths.TryGetValue(fileName, out var widthMap))
                            {
                                widthMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                                result.ColumnWidths[fileName] = widthMap;
                            }
                            widthMap[fieldName] = width;

                            // Null or empty types are not recorded, so a column can have a width
                            // but no entry in ColumnTypes.
                            if (!string.IsNullOrEmpty(dataType))
                            {
                                if (!result.ColumnTypes.TryGetValue(fileName, out var typeMap))
                                {
                                    typeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                                    result.ColumnTypes[fileName] = typeMap;
                                }
                                typeMap[fieldName] = dataType;
                            }
                        }

                        // Strategy is set only after every row is read. Zero rows still count as
                        // success.
                        result.Strategy = "SYSPROGRESS";
                        logger?.LogDebug("Schema queried via SYSPROGRESS catalog: {TableCount} tables found", result.Tables.Count);
                        return true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            logger?.LogDebug(ex, "SYSPROGRESS catalog query failed, will fall back to probing");
            return false;
        }
    }

    /// <summary>
    /// Fallback: probe each table with <c>SELECT TOP 1 *</c> and enumerate
    /// columns from the result set's schema metadata. If the probe fails
    /// (e.g. the table doesn't exist), the table is simply absent from the
    /// result.
    /// </summary>
    private static async Task ProbeTablesAsync(
        IDbConnection connection,
        IEnumerable<string> tablesToCheck,
        ActualDatabaseSchema result,
        ILogger? logger,
        CancellationToken ct)
    {
        // Strategy is set before any probe, so it reads Probe even when every probe fails.
        result.Strategy = "Probe";

        foreach (var tableName in tablesToCheck)
        {
            // Cancellation is checked outside the try. Inside it, the catch would log the
            // cancellation as a missing table.
            ct.ThrowIfCancellationRequested();

            try
            {
                using var cmd = connection.CreateCommand();
                // Embedded double quotes are doubled so the name stays one quoted identifier, e.g.
                // a"b becomes PUB."a""b". A null entry ends in the catch and is skipped.
                cmd.CommandText = $"SELECT TOP 1 * FROM PUB.\"{tableName?.Replace("\"", "\"\"")}\"";
                using var reader = await ExecuteReaderAsync(cmd, ct);

                // Read column names from schema table (metadata only — doesn't need rows)
                var schemaTable = reader.GetSchemaTable();
                var cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var widths = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

                if (schemaTable is not null)
                {
                    // Some providers don't report ColumnSize, so widths are read only when that
                    // column exists.
                    var hasColumnSize = schemaTable.Columns.Contains("ColumnSize");
                    foreach (DataRow row in schemaTable.Rows)
                    {
                        var colName = row["ColumnName"]?.ToString()?.Trim().ToLowerInvariant();
                        if (colName is null)
                        {
                            continue;
                        }

                        cols.Add(colName);
                        if (hasColumnSize)
                        {
                            var colSize = row["ColumnSize"];
                            if (colSize is not DBNull)
                            {
                                widths[colName] = Convert.ToInt32(colSize);
                            }
                        }
                    }
                }

                var lowerTable = tableName.ToLowerInvariant();
                result.Tables[lowerTable] = cols;
                // A table with no reported sizes gets no ColumnWidths entry, so a missing width
                // map does not mean a missing table.
                if (widths.Count > 0)
                {
                    result.ColumnWidths[lowerTable] = widths;
                }
            }
            catch (Exception ex)
            {
                // Table doesn't exist or we don't have permissions — just
                // omit it.
                logger?.LogDebug(ex, "Probe for table PUB.{TableName} failed — treating as missing", tableName);
            }
        }
    }

    /// <summary>
    /// ExecuteReader runs synchronously and blocks. The token is only checked before execution
    /// starts.
    /// </summary>
    private static Task<IDataReader> ExecuteReaderAsync(IDbCommand command, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        return Task.FromResult(command.ExecuteReader());
    }
}

/// <summary>
/// Schema actually found in the database: tables, their columns, column
/// widths and data types. Uses case-insensitive table lookup.
/// </summary>
internal class ActualDatabaseSchema
{
    /// <summary>
    /// Maps table name (case-insensitive) to the set of column names found
    /// in the database.
    /// </summary>
    public Dictionary<string, HashSet<string>> Tables { get; set; }
        = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Maps table name → column name → actual database width.
    /// Populated from SYSCOLUMNS or from the probe's schema metadata when a
    /// column size is available.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> ColumnWidths { get; set; }
        = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Maps table name → column name → actual OpenEdge <c>_Data-Type</c>.
    /// Populated from SYSCOLUMNS only; absent when the catalog can't supply
    /// types or when probing was used.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> ColumnTypes { get; set; }
        = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Which schema source this result came from:
    /// <c>SYSPROGRESS</c> (OpenEdge catalog, the standard path) or
    /// <c>Probe</c> (TOP-1 per table, when SYSPROGRESS is unavailable).
    /// </summary>
    public string Strategy { get; set; } = "Unknown";
}
