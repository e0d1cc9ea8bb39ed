using System.Data.Common;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Connection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
/// Turns the validator's drift report into an actual schema remediation — generate, quiesce,
/// back up, load, re-stamp — and reports every step.
/// </summary>
/// <remarks>
/// <para>The load runs with the configured schema-apply account, or else the ODBC account from the
/// database's connection string.</para>
///
/// <para><b>Quiescing through the gate, then verifying.</b> The gate closes pooled ODBC sessions
/// and holds new ones until done, and <see cref="ConnectedSessions"/> checks that no other session
/// is still connected before the load starts.</para>
/// </remarks>
public sealed class SchemaRemediationService
{
    private readonly PromunOptions _options;
    private readonly PromunConfiguration _configuration;
    private readonly ILogger<SchemaRemediationService> _logger;

    public SchemaRemediationService(
        IOptions<PromunOptions> options,
        PromunConfiguration configuration,
        ILogger<SchemaRemediationService> logger)
    {
        _options = options.Value;
        _configuration = configuration;
        _logger = logger;
    }

    /// <summary>
    /// Whether a bridge-side apply can even start — without changing anything, so the
    /// remediation endpoint can say *why not* instead of failing half way through.
    /// </summary>
    public async Task<Preflight> PreflightAsync(string databaseName, CancellationToken ct = default)
    {
        var apply = _options.SchemaApply;
        var reasons = new List<string>();

        if (!apply.Enabled)
        {
            reasons.Add("Schema apply from the bridge is disabled (Promun:SchemaApply:Enabled)");
        }

        var dlc = OpenEdgeLocator.Find(apply.DlcPath);
        if (dlc is null)
        {
            reasons.Add("OpenEdge (_progres.exe) not found on this host — set Promun:SchemaApply:DlcPath, "
                        + "or copy the .df to the database host and load it with promun-dba "
                        + "(installed with this service under tools\\promun-dba, and on the machine PATH)");
        }

        // A missing entry and a zero or negative port are treated alike; port then stays at or
        // below zero, which also skips the probe below.
        if (!apply.FourGLPorts.TryGetValue(databaseName, out var port) || port <= 0)
        {
            reasons.Add($"No 4GL broker port configured for '{databaseName}' " +
                        "(Promun:SchemaApply:FourGLPorts)");
        }

        var (user, password) = ResolveCredentials(databaseName);
        if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
        {
            reasons.Add("No 4GL account — set Promun:SchemaApply:User/Password " +
                        "(the ODBC UID/PWD is used when unset)");
        }

        var host = string.IsNullOrWhiteSpace(apply.Host) ? "127.0.0.1" : apply.Host;

        // Resolve the broker address rather than take it on trust, so an unreachable broker is
        // reported here instead of part way through the load.
        if (dlc is not null && port > 0 && reasons.Count == 0)
        {
            if (!string.IsNullOrWhiteSpace(apply.Host))
            {
                // Operator-pinned: respect it and only check that it answers.
                if (!await IsPortOpenAsync(apply.Host, port, ct))
                {
                    reasons.Add($"4GL broker for '{databaseName}' is not answering on {apply.Host}:{port}");
                }
            }
            else
            {
                var target = new OpenEdgeTarget(dlc, databaseName, host, port, user!, password!);
                var probe = await BrokerHostProbe.ResolveAsync(target, cancellationToken: ct);
                if (probe.Found)
                {
                    host = probe.Host;
                }
                else
                {
                    reasons.Add(
                        $"4GL broker for '{databaseName}' on port {port} refused a login through every address tried — " +
                        string.Join("; ", probe.Refused.Select(r => $"{r.Host}: {r.Reason}")) +
                        ". Set Promun:SchemaApply:Host to the -H the broker was started with");
                }
            }
        }

        return new Preflight(reasons.Count == 0, reasons, dlc, host, port, user);
    }

    /// <summary>
    /// Generates every additive change the validator reported and applies them, refusing to load
    /// while other sessions are connected.
    /// </summary>
    public async Task<Outcome> ApplyAsync(DatabaseValidationResult dbResult, string appliedBy, CancellationToken ct = default)
    {
        var db = dbResult.DatabaseName;
        var steps = new List<Step>();
        var dfPath = (string?)null;
        var backupPath = (string?)null;

        var preflight = await PreflightAsync(db, ct);
        steps.Add(new Step("Preflight", preflight.CanApply, preflight.Summary));
        if (!preflight.CanApply)
        {
            return Fail(db, steps, dfPath, backupPath);
        }

        // Credentials are resolved again rather than carried on Preflight, which exposes only the
        // user name in its Summary and never the password.
        var (user, password) = ResolveCredentials(db);
        var target = new OpenEdgeTarget(preflight.DlcPath!, db, preflight.Host!, preflight.Port, user!, password!);

        // 1. Generate. Additive only — a drift finding with no .df line stays a listed residual.
        var content = DfFileGenerator.Generate(dbResult);
        // An empty or whitespace-only result is reported as success with no .df path and no
        // backup, and never touches the gate or the database.
        if (string.IsNullOrWhiteSpace(content))
        {
            steps.Add(new Step("Generate", true, "nothing additive to apply"));
            return new Outcome(db, true, steps, null, null);
        }

        var outDir = OutputDirectory();
        try
        {
            Directory.CreateDirectory(outDir);
            dfPath = Path.Combine(outDir, DfFileGenerator.FileNameFor(db));
            // One encoding for writing and hashing the .df.
            await File.WriteAllTextAsync(dfPath, content, Encoding.Latin1, ct);
            // The count comes from the diffs flagged GeneratesApply, not from the file text, so it
            // can differ from the number of statements actually written.
            var count = dbResult.Diffs.Count(d => d.GeneratesApply);
            steps.Add(new Step("Generate", true, $"{count} change(s) → {dfPath}"));
        }
        catch (Exception ex)
        {
            steps.Add(new Step("Generate", false, ex.Message));
            return Fail(db, steps, dfPath, backupPath);
        }

        // 2. Quiesce. Close the pooled sessions and hold new ones until the whole apply is done.
        IDisposable? hold = null;
        try
        {
            hold = SchemaMaintenanceGate.Hold(db);
            steps.Add(new Step("Quiesce", true, "pooled ODBC sessions released; new ones held until done"));
        }
        catch (Exception ex)
        {
            steps.Add(new Step("Quiesce", false, ex.Message));
            return Fail(db, steps, dfPath, backupPath);
        }

        // The gate hold is released in the finally below, so every exit after this point, success,
        // failed step or exception, reopens pooled sessions; an early return before this try would
        // leave them held.
        try
        {
            // Give the closed pooled sessions a moment to go away before counting.
            await Task.Delay(TimeSpan.FromSeconds(2), ct);

            // The gate stops only our own sessions; any other connected session can still hold
            // the schema lock the load needs.
            try
            {
                var connected = await ConnectedSessions.ListAsync(target, ct);
                if (!connected.Success)
                {
                    steps.Add(new Step("Sessions", false, "could not list connected sessions — " + connected.Detail));
                    return Fail(db, steps, dfPath, backupPath);
                }
                // Any other connected session stops the apply even if it would not block the load;
                // this path never forces single-user, so it refuses instead.
                if (connected.Others.Count > 0)
                {
                    steps.Add(new Step("Sessions", false,
                        connected.Detail +
                        ". Any of these can hold the schema lock the load needs; stop them (Telvonex Sync Engine, ODBC tools, Promun users) and apply again, or run promun-dba schema apply, which can fall back to single-user"));
                    return Fail(db, steps, dfPath, backupPath);
                }

                steps.Add(new Step("Sessions", true, connected.Detail));
            }
            catch (Exception ex)
            {
                steps.Add(new Step("Sessions", false, ex.Message));
                return Fail(db, steps, dfPath, backupPath);
            }

            // 3. Back up the current schema before it changes.
            try
            {
                var backupDir = string.IsNullOrWhiteSpace(_options.SchemaApply.BackupPath)
                    ? Path.Combine(outDir, "backups")
                    : _options.SchemaApply.BackupPath!;
                // The local time to the second keeps successive backups apart, e.g.
                // "sales-before-20240131-093005.df"; two runs within the same second would target
                // the same name.
                backupPath = Path.Combine(backupDir, $"{db}-before-{DateTime.Now:yyyyMMdd-HHmmss}.df");
                // A failed dump stops the run before the load, so the schema never changes without
                // a backup of its prior state.
                var dumped = await DfDumper.DumpAsync(target, backupPath, ct);
                steps.Add(new Step("Backup", dumped.Success, dumped.Success ? $"{dumped.Detail} → {backupPath}" : dumped.Detail));
                if (!dumped.Success)
                {
                    return Fail(db, steps, dfPath, backupPath);
                }
            }
            catch (Exception ex)
            {
                steps.Add(new Step("Backup", false, ex.Message));
                return Fail(db, steps, dfPath, backupPath);
            }

            // 4. Load, without forcing single-user.
            DfLoader.Result load;
            try
            {
                // false keeps the load from forcing single-user mode; the single-user fallback is
                // left to the promun-dba tool.
                load = await DfLoader.LoadAsync(target, dfPath, false, ct);
            }
            catch (Exception ex)
            {
                steps.Add(new Step("Load", false, ex.Message));
                return Fail(db, steps, dfPath, backupPath);
            }

            var loadDetail = load.Success
                ? load.Detail
                : load.Rejected.Count > 0
                    ? $"{load.Detail}: {string.Join(" | ", load.Rejected.Take(3).Select(r => r.ToString()))}"
                    : load.Detail;
            steps.Add(new Step("Load", load.Success, loadDetail));
            if (!load.Success)
            {
                _logger.LogWarning("Schema apply to '{Database}' failed: {Detail}. Output: {Output}",
                    db, load.Detail, load.RawOutput);
                return Fail(db, steps, dfPath, backupPath);
            }

            // 5. Stamp. Only after a successful load.
            try
            {
                // Hashes exactly the content that was loaded, giving a lowercase 64-character hex
                // SHA-256 recorded alongside the schema level.
                var hash = Convert.ToHexStringLower(SHA256.HashData(Encoding.Latin1.GetBytes(content)));
                // A stamp failure marks the whole outcome failed even though the load already
                // succeeded, so the returned paths still point at the applied .df and its backup.
                var stamped = await SchemaVersionStamp.RecordAsync(target, "v6-multicurrency", hash, appliedBy, false, ct);
                steps.Add(new Step("Stamp", stamped.Ok, stamped.Detail));
                if (!stamped.Ok)
                {
                    return Fail(db, steps, dfPath, backupPath);
                }
            }
            catch (Exception ex)
            {
                steps.Add(new Step("Stamp", false, ex.Message));
                return Fail(db, steps, dfPath, backupPath);
            }

            _logger.LogInformation("Schema apply to '{Database}' by {By}: {Steps}", db, appliedBy,
                string.Join("; ", steps.Select(s => $"{s.Name}={s.Detail}")));
            return new Outcome(db, true, steps, dfPath, backupPath);
        }
        finally
        {
            hold?.Dispose();
        }
    }

    /// <summary>Where generated .df files and backups go by default.</summary>
    public string OutputDirectory()
    {
        if (!string.IsNullOrWhiteSpace(_options.SchemaDfOutputPath))
        {
            return _options.SchemaDfOutputPath!;
        }
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Telvonex", "Promun", "schema");
    }

    /// <summary>
    /// The account the load runs as: the override, else the database's own ODBC one — UID/PWD
    /// from its connection string.
    /// </summary>
    private (string? User, string? Password) ResolveCredentials(string databaseName)
    {
        var apply = _options.SchemaApply;
        if (!string.IsNullOrWhiteSpace(apply.User) && !string.IsNullOrWhiteSpace(apply.Password))
        {
            return (apply.User, apply.Password);
        }

        // Fallback only when the override pair is incomplete; a single override value still wins
        // over the connection string unless it is blank, so a configured User with an ODBC PWD
        // is a valid mix.
        if (!_configuration.ConnectionStrings.TryGetValue(databaseName, out var connectionString)
            || string.IsNullOrWhiteSpace(connectionString))
        {
            return (apply.User, apply.Password);
        }

        try
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var user = Pick(builder, "UID", "User ID", "User", "LogonID");
            var password = Pick(builder, "PWD", "Password");
            return (string.IsNullOrWhiteSpace(apply.User) ? user : apply.User,
                string.IsNullOrWhiteSpace(apply.Password) ? password : apply.Password);
        }
        catch
        {
            return (apply.User, apply.Password);
        }
    }

    private static string? Pick(DbConnectionStringBuilder builder, params string[] keys)
    {
        foreach (var key in keys)
        {
            // Keys are tried in the listed order and empty values are skipped, e.g. "UID=;User
            // ID=sa" yields "sa".
            if (builder.TryGetValue(key, out var value) && value is string s && s.Length > 0)
            {
                return s;
            }
        }
        return null;
    }

    private static async Task<bool> IsPortOpenAsync(string host, int port, CancellationToken ct)
    {
        try
        {
            using var client = new TcpClient();
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            // The three-second limit is linked to the caller's token, so either one ends the
            // attempt; any exception, including a timeout or an unresolved host, reads as closed.
            cts.CancelAfter(TimeSpan.FromSeconds(3));
            await client.ConnectAsync(host, port, cts.Token);
            return client.Connected;
        }
        catch
        {
            return false;
        }
    }

    private static Outcome Fail(string db, List<Step> steps, string? dfPath, string? backupPath)
        => new(db, false, steps, dfPath, backupPath);

    public sealed record Preflight(
        bool CanApply,
        IReadOnlyList<string> Reasons,
        string? DlcPath,
        string? Host,
        int Port,
        string? User)
    {
        public string Summary => CanApply
            ? $"OpenEdge {DlcPath}, broker {Host}:{Port}, account {User}"
            : string.Join("; ", Reasons);
    }

    public sealed record Step(string Name, bool Ok, string Detail);

    public sealed record Outcome(
        string DatabaseName,
        bool Success,
        IReadOnlyList<Step> Steps,
        string? DfPath,
        string? BackupPath)
    {
        public string Summary => Success
            ? $"{DatabaseName}: applied and stamped"
            : $"{DatabaseName}: stopped at '{Steps.LastOrDefault(s => !s.Ok)?.Name}' — {Steps.LastOrDefault(s => !s.Ok)?.Detail}";
    }
}
