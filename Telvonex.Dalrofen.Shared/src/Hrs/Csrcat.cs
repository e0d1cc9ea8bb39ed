/*
 * Maps PUB.csrcat rows: an integer category number keyed alone, with description text and a
 * company number outside the key.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrcat", "hrs", Description = "Issue Category. (Holds all categories per department for an issue )")]
internal class Csrcat
{
    public int cat_no { get; set; }
    public string description { get; set; } = string.Empty;
    public int company { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string cat_no = "\"cat-no\"";
        // Non-Primary Key Columns
        public const string description = "\"description\"";
        /// <summary>
        /// Company lies outside the marked key and does not widen it.
        /// </summary>
        public const string company = "\"company\"";
    }
}
