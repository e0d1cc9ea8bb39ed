using System.Collections.Generic;

namespace Telvonex.Dalrofen.Contracts.Configuration;

/// <summary>
/// Configuration for applying schema from OpenEdge database to Dalrofen SQLite.
/// </summary>
public class SchemaApplyOptions
{
    /// <summary>
    /// Enable automatic schema application on startup.
    /// </summary>
    public bool Enabled { get; set; } = true;

    /// <summary>Path to Progress DLC (e.g. /opt/dlc/11.7.7).</summary>
    public string? DlcPath { get; set; }

    /// <summary>Dalrofen-specific 4GL server host.</summary>
    public string? Host { get; set; }

    /// <summary>Dalrofen-specific user.</summary>
    public string? User { get; set; }

    /// <summary>Dalrofen-specific password.</summary>
    public string? Password { get; set; }

    /// <summary>
    /// Database key → 4GL port and schema. Promun default: 50900 promun.
    /// </summary>
    public Dictionary<string, int> FourGLPorts { get; set; } = new(System.StringComparer.OrdinalIgnoreCase)
    {
        ["promun"] = 50900,
        ["inc"] = 50901,
        ["exd"] = 50902,
        ["rec"] = 50903,
        ["hrs"] = 50904,
        ["arc"] = 50905
    };

    /// <summary>Backup directory for Dalrofen.db before replacing. Relative or absolute.</summary>
    public string? BackupPath { get; set; }
}
