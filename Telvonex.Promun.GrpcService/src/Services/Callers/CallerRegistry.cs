using System.Security.Cryptography;
using System.Text;
using Telvonex.Dalrofen.Contracts.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Telvonex.Dalrofen.GrpcService.Services.Callers;

/// <summary>
/// The configured callers, indexed by the hash of their API key.
///
/// Configuration should store the hash, not the key; a key held in clear is
/// still accepted but logged as a warning. On the wire the key itself comes up.
/// </summary>
public sealed class CallerRegistry
{
    public const string ApiKeyHeader = "x-api-key";

    private readonly Dictionary<string, ResolvedCaller> _byKeyHash;
    private readonly IReadOnlyList<ResolvedCaller> _callers;
    private readonly bool _anyConfigured;

    public CallerRegistry(
        IOptions<PromunOptions> options,
        Microsoft.Extensions.Logging.ILogger<CallerRegistry> logger)
    {
        var configured = options.Value.Receipting.Callers ?? [];

        // Case-insensitive, so a configured hash in upper-case hex matches the lower-case output
        // of Hash.
        var index = new Dictionary<string, ResolvedCaller>(StringComparer.OrdinalIgnoreCase);
        var accepted = new List<ResolvedCaller>();

        foreach (var callerOption in configured)
        {
            var name = string.IsNullOrWhiteSpace(callerOption.Name) ? "(unnamed)" : callerOption.Name.Trim();
            var problems = new List<string>();

            // ApiKeyHash wins when both are set. ApiKey is trimmed before hashing, as Resolve
            // trims the presented key.
            var hash = !string.IsNullOrWhiteSpace(callerOption.ApiKeyHash)
                ? callerOption.ApiKeyHash.Trim()
                : !string.IsNullOrWhiteSpace(callerOption.ApiKey)
                    ? Hash(callerOption.ApiKey.Trim())
                    : null;

            if (hash is null)
            {
                problems.Add("no ApiKey or ApiKeyHash");
            }
            else if (hash.Length != 64 || !hash.All(Uri.IsHexDigit))
            {
                problems.Add("ApiKeyHash is not 64 hex characters");
            }

            if (callerOption.MachineNumber <= 0)
            {
                problems.Add("MachineNumber must be positive");
            }

            if (string.IsNullOrWhiteSpace(callerOption.OperatorCode))
            {
                problems.Add("OperatorCode is blank");
            }

            // Only accepted callers are indexed, so the first caller with a key keeps it and any
            // later ones are dropped.
            if (hash is not null && index.ContainsKey(hash))
            {
                problems.Add("the same key as another caller");
            }

            // All problems are gathered first so that one log line lists every reason a caller was
            // dropped.
            if (problems.Count > 0)
            {
                logger.LogError(
                    "Receipting caller '{Name}' ignored: {Problems}",
                    name,
                    string.Join("; ", problems));

                continue;
            }

            if (!string.IsNullOrWhiteSpace(callerOption.ApiKey))
            {
                // Logs the hash, never the key, so it can be pasted straight into ApiKeyHash.
                logger.LogWarning(
                    "Receipting caller '{Name}' holds its API key in clear in configuration. " +
                    "Replace ApiKey with ApiKeyHash = {Hash}",
                    name,
                    hash);
            }

            var resolved = new ResolvedCaller(name, callerOption.MachineNumber, callerOption.OperatorCode.Trim());
            index[hash!] = resolved;
            accepted.Add(resolved);
        }

        // A machine clash only warns; both callers stay accepted.
        foreach (var clash in accepted.GroupBy(c => c.MachineNumber).Where(g => g.Count() > 1).ToList())
        {
            logger.LogWarning(
                "Receipting callers {Names} share machine {Machine}: their receipts will interleave " +
                "in one numbering sequence and one cash-up",
                string.Join(", ", clash.Select(c => c.Name)),
                clash.Key);
        }

        _byKeyHash = index;
        _callers = accepted;
        _anyConfigured = configured.Any();

        // Counts accepted callers only. If every configured entry was rejected, IsConfigured is
        // still true and every write is refused.
        if (accepted.Count == 0)
        {
            logger.LogWarning(_anyConfigured
                ? "Every receipting caller in Promun:Receipting:Callers was rejected; every write is refused until one is fixed."
                : "No receipting callers configured (Promun:Receipting:Callers). Every application posts " +
                "as the single configured machine/operator, unauthenticated. Configure one caller per " +
                "connected application so each has its own till.");
        }
        else
        {
            logger.LogInformation(
                "Receipting callers: {Callers}",
                string.Join(", ", accepted.Select(c => $"{c.Name} -> machine {c.MachineNumber} / operator {c.OperatorCode}")));
        }
    }

    /// <summary>
    /// Whether any caller was configured. Until one is, every call proceeds
    /// without a caller identity; once one is, an unidentified write is refused.
    /// </summary>
    public bool IsConfigured => _anyConfigured;

    public IReadOnlyList<ResolvedCaller> Callers => _callers;

    /// <param name="apiKey">The key the caller presented, or null if it presented none.</param>
    public ResolvedCaller? Resolve(string? apiKey)
    {
        if (string.IsNullOrWhiteSpace(apiKey))
        {
            return null;
        }

        // Lookups hash the presented key, so the index only ever holds hashes.
        return _byKeyHash.TryGetValue(Hash(apiKey.Trim()), out var caller) ? caller : null;
    }

    public static string Hash(string apiKey) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(apiKey))).ToLowerInvariant();
}
