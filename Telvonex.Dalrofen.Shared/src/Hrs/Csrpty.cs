/*
 * Maps PUB.csrpty rows, each an integer priority number keyed alone, with a description and a
 * company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrpty", "hrs", Description = "csrpty. (complaints register priority table)")]
internal class Csrpty
{
    /// <summary>
    /// Csriss carries integer priority fields, iss_priority_id and iss_priority, of the same type.
    /// </summary>
    public int priority_no { get; set; }
    public string description { get; set; } = string.Empty;
    public int company { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string priority_no = "\"priority-no\"";
        // Non-Primary Key Columns
        public const string description = "\"description\"";
        public const string company = "\"company\"";
    }
}
