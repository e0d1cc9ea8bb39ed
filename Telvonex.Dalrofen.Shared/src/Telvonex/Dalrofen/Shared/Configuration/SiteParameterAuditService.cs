/*
 * Reads every label/value pair from the parameter table in one query and hands them to the
 * resolver, returning its audit result unchanged. The constructor stores the connection manager,
 * and each audit call opens its own connection, which is disposed when the call ends.
 */
using System.Linq;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Dba.Schema.Parameters;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Metadata;
using Dapper;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// INCPARM 原始行 + PromunParameterResolver → PromunParameterAudit。
/// </summary>
public sealed class SiteParameterAuditService
{
    private readonly IConnectionManager _connectionManager;

    public SiteParameterAuditService(IConnectionManager connectionManager)
    {
        // A null manager is rejected here, so AuditAsync cannot fail later for lack of one.
        _connectionManager = connectionManager
            ?? throw new System.ArgumentNullException(nameof(connectionManager));
    }

    /// <summary>
    /// INCPARM 原始行を直接読み、
    /// 解決器を呼び出して PromunParameterAudit を返す。
    /// </summary>
    public async System.Threading.Tasks.Task<PromunParameterAudit> AuditAsync(
        System.Threading.CancellationToken cancellationToken = default)
    {
        // The database name comes from the entity's metadata.
        using var connection = await _connectionManager.GetConnectionAsync(
            TableMetadataExtensions.GetDatabaseName<Incparm>());

        // Each column name is double-quoted and aliased back to the property name, so Dapper can
        // map the result onto Incparm.
        var rows = await connection.QueryAsync<Incparm>(
            new CommandDefinition(
                commandText: $"""
SELECT {"\"" + nameof(Incparm.inclabel) + "\""} AS {nameof(Incparm.inclabel)},
       {"\"" + nameof(Incparm.incvalue) + "\""} AS {nameof(Incparm.incvalue)}
FROM {TableMetadataExtensions.GetTableName<Incparm>()}
""",
                cancellationToken: cancellationToken));

        // Rows become label/value tuples with no filtering, so duplicate labels and null values
        // reach the resolver as they were read.
        return PromunParameterResolver.Audit(
            new IncparmSnapshot(rows.Select(r => (r.inclabel, r.incvalue))));
    }
}
