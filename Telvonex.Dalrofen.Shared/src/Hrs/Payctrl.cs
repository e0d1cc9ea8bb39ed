/*
 * Lists month-end control entries by program id and sequence number. Each entry carries two yes/no
 * flags stored as bools: executed and multiple.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Month end control file
/// </summary>
[TableMetadata("PUB.payctrl", "hrs", Description = "Month end control file")]
internal class Payctrl
{
    public string prog_id { get; set; } = string.Empty;

    /// <summary>
    /// seq_num is an int that defaults to 0 when a row is built without one.
    /// </summary>
    public int seq_num { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool executed { get; set; }

    /// <summary>[converted yes/no field]</summary>
    public bool multiple { get; set; }

    internal static class Columns
    {
        public const string prog_id = "\"prog-id\"";
        public const string seq_num = "\"seq-num\"";
        public const string executed = "\"executed\"";
        public const string multiple = "\"multiple\"";
    }
}
