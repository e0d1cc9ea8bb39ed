/*
 * Compares what the modules expect with what each database actually holds. ValidateAsync gathers
 * the entity types the modules list, groups them by the database named in their TableMetadata
 * attribute and checks the databases one after another. ValidateDatabaseAsync reads the actual
 * schema over one connection and, for each entity, splits the columns its Columns constants name
 * into present and missing. A database that cannot be reached becomes a result marked not
 * connected instead of an exception, so the other databases are still checked.
 */
using System.Reflection;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
/// Checks that every table the modules require (their <see cref="IModuleSchemaRequirements.RequiredEntityTypes"/>)
/// exists in its database with the columns the entity's <c>Columns</c> constants name.
/// </summary>
public class SchemaValidationService
{
    private readonly ILogger<SchemaValidationService> _logger;

    public SchemaValidationService(ILogger<SchemaValidationService> logger)
    {
        _logger = logger;
    }

    public async Task<SchemaValidationReport> ValidateAsync(IConnectionManager connectionManager,
        List<IModuleSchemaRequirements> modules, CancellationToken ct = default)
    {
        // Types without TableMetadata are skipped. A type listed by several modules is checked
        // once, under the first module's name, which is IModule.ModuleName or else the class name.
        // Database names are grouped ignoring case.
        var required = modules
            .SelectMany(m => m.RequiredEntityTypes.Select(t => (Type: t, Module: (m as IModule)?.ModuleName ?? m.GetType().Name)))
            .Where(x => x.Type.GetCustomAttribute<TableMetadataAttribute>() is not null)
            .DistinctBy(x => x.Type)
            .GroupBy(x => TableMetadataExtensions.GetDatabaseName(x.Type), StringComparer.OrdinalIgnoreCase);

        var report = new SchemaValidationReport();
        // Databases are checked in name order, one at a time, with a cancellation check before
        // each.
        foreach (var db in required.OrderBy(g => g.Key))
        {
            ct.ThrowIfCancellationRequested();
            report.Databases.Add(await ValidateDatabaseAsync(connectionManager, db.Key, db.ToList(), ct));
        }
        return report;
    }

    private async Task<DatabaseValidationResult> ValidateDatabaseAsync(IConnectionManager connectionManager, string database,
        List<(Type Type, string Module)> entities, CancellationToken ct)
    {
        var expected = entities.Select(e => (e.Type, e.Module, Table: BareTableName(TableMetadataExtensions.GetTableName(e.Type)))).ToList();
        ActualDatabaseSchema actual;
        try
        {
            using var connection = await connectionManager.GetConnectionAsync(database);
            // Only distinct bare table names are queried, so entities sharing a table cost one
            // lookup.
            actual = await ActualSchemaQuerier.QuerySchemaAsync(connection, expected.Select(e => e.Table).Distinct(), _logger, ct);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Any failure except cancellation, whether opening the connection or querying, is
            // reported as unreachable with the exception message.
            _logger.LogWarning("Schema validation could not reach the '{Database}' database: {Error}", database, ex.Message);
            return new DatabaseValidationResult { DatabaseName = database, IsConnected = false, ConnectionError = ex.Message };
        }

        var tables = new List<TableValidationResult>();
        foreach (var (type, module, table) in expected)
        {
            var columns = ExpectedColumns(type);
            var present = actual.Tables.TryGetValue(table, out var cols) ? cols : null;
            // A missing table yields an empty set, so all its expected columns are reported
            // missing; present column names match ignoring case.
            var have = present is null ? new HashSet<string>() : new HashSet<string>(present, StringComparer.OrdinalIgnoreCase);
            tables.Add(new TableValidationResult
            {
                TableName = table,
                FullTableName = TableMetadataExtensions.GetTableName(type),
                ModuleName = module,
                IsMissing = present is null,
                ExpectedColumnCount = columns.Count,
                PresentColumns = columns.Where(c => have.Contains(c.Name)).Select(c => c.Name).ToList(),
                MissingColumns = columns.Where(c => !have.Contains(c.Name)).ToList()
            });
        }

        return new DatabaseValidationResult { DatabaseName = database, IsConnected = true, Tables = tables };
    }

    /// <summary><c>PUB.incparm</c> → <c>incparm</c>; <c>PUB."municf-banks"</c> → <c>municf-banks</c>.</summary>
    internal static string BareTableName(string tableName)
    {
        // Only a leading PUB. prefix, in any case, is removed: "pub.Crdtcf" becomes "crdtcf",
        // while any other schema prefix stays in the name.
        var name = tableName.StartsWith("PUB.", StringComparison.OrdinalIgnoreCase) ? tableName[4..] : tableName;
        return name.Trim('"').ToLowerInvariant();
    }

    /// <summary>The entity's nested <c>Columns</c> constants (quoted column names), typed from the same-named property.</summary>
    internal static List<ExpectedColumn> ExpectedColumns(Type entity)
    {
        var columnsClass = entity.GetNestedType("Columns", BindingFlags.Public | BindingFlags.NonPublic);
        // No Columns class means no expected columns, so the table is only checked for existence.
        if (columnsClass is null) return [];
        return columnsClass.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .Where(f => f.IsLiteral && f.FieldType == typeof(string))
            .Select(f =>
            {
                // The type comes from the property named like the constant, not like its value,
                // and defaults to string. For example, const Amount = "\"gl-amt\"" with a decimal?
                // Amount property gives gl-amt, Decimal, decimal.
                var clr = entity.GetProperty(f.Name)?.PropertyType ?? typeof(string);
                clr = Nullable.GetUnderlyingType(clr) ?? clr;
                return new ExpectedColumn(((string)f.GetRawConstantValue()!).Trim('"').ToLowerInvariant(), clr.Name, OpenEdgeType(clr));
            })
            .DistinctBy(c => c.Name)
            .ToList();
    }

    /// <summary>
    /// Types not listed here, such as byte or Guid, map to character.
    /// </summary>
    internal static string OpenEdgeType(Type clr) =>
        clr == typeof(int) || clr == typeof(short) ? "integer"
        : clr == typeof(long) ? "int64"
        : clr == typeof(decimal) || clr == typeof(double) || clr == typeof(float) ? "decimal"
        : clr == typeof(bool) ? "logical"
        : clr == typeof(DateTime) || clr == typeof(DateOnly) ? "date"
        : clr == typeof(DateTimeOffset) ? "datetime-tz"
        : "character";
}
