/*
 * Maps PUB.csrrecreq rows keyed by an integer record id, with a text tty field and a description.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrrecreq", "hrs", Description = "Correspondence Request")]
internal class Csrrecreq
{
    public int rec_id { get; set; }
    /// <summary>
    /// tty is a plain string column that starts empty.
    /// </summary>
    public string tty { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string rec_id = "\"rec-id\"";
        // Non-Primary Key Columns
        public const string tty = "\"tty\"";
        public const string description = "\"description\"";
    }
}
