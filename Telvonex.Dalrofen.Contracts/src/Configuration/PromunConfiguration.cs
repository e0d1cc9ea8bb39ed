/*
 * Carries the database connection and batching settings. Each of the six named connection-string
 * properties reads and writes one lowercase key in ConnectionStrings, so a value bound into the
 * dictionary and a value set through the property are the same entry. Reading a key that is absent
 * returns an empty string, not null.
 */
using System.Collections.Generic;

namespace Telvonex.Dalrofen.Contracts.Configuration;

public class PromunConfiguration
{
    /// <summary>
    /// Uses the default comparer, so keys are case-sensitive: an entry under "Rec" is not seen by
    /// RecConnectionString, which looks up "rec".
    /// </summary>
    public Dictionary<string, string> ConnectionStrings { get; set; } = new();

    public string RecConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("rec", string.Empty);
        // The indexer adds the key or overwrites an existing entry, so the last assignment wins.
        set => ConnectionStrings["rec"] = value;
    }

    public string IncConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("inc", string.Empty);
        set => ConnectionStrings["inc"] = value;
    }

    public string PromunConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("promun", string.Empty);
        set => ConnectionStrings["promun"] = value;
    }

    public string ExdConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("exd", string.Empty);
        set => ConnectionStrings["exd"] = value;
    }

    public string HrsConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("hrs", string.Empty);
        set => ConnectionStrings["hrs"] = value;
    }

    public string ArcConnectionString
    {
        get => ConnectionStrings.GetValueOrDefault("arc", string.Empty);
        set => ConnectionStrings["arc"] = value;
    }

    public int Company { get; set; }

    public int DefaultTimeoutSeconds { get; set; } = 30;
    
    public int MaxConcurrentConnections { get; set; } = 1;
    
    public int? StatementBatchSize { get; set; } = 5000;
    
    public bool EnableSqlLogging { get; set; }
    
    /// <summary>
    /// Left null when not configured.
    /// </summary>
    public int? BatchParallelism { get; set; }
    
    public bool? EnableParallelBatchFetch { get; set; }

    /// <summary>
    /// Cap on concurrent broker sessions per database (DatabaseSessionLimiter); must be at least 1.
    /// </summary>
    public int MaxBrokerSessionsPerDatabase { get; set; } = 4;
}
