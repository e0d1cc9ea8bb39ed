/*
 * Maps PUB.csrrmnd reminder rows holding a date, a text time, a message and a sent flag; Columns
 * marks no key.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrrmnd", "hrs", Description = "Correspondence")]
internal class Csrrmnd
{
    public DateTime rmnd_date { get; set; } = DateTime.MinValue;
    public string rmnd_time { get; set; } = string.Empty;
    public string rmnd_message { get; set; } = string.Empty;
    /// <summary>
    /// rmnd_sent starts false on a new instance, and nothing in this class sets it.
    /// </summary>
    public bool rmnd_sent { get; set; }

    internal static class Columns
    {
        public const string rmnd_date = "\"rmnd-date\"";
        public const string rmnd_time = "\"rmnd-time\"";
        public const string rmnd_message = "\"rmnd-message\"";
        public const string rmnd_sent = "\"rmnd-sent\"";
    }
}
