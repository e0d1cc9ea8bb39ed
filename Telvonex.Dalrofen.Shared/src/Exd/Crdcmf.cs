/*
 * Maps a row of PUB.crdcmf, including a semicolon-separated item string. The itemValues property
 * turns that string into a list of ints each time it is read.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdcmf", "exd", Description = "Creditors Category Masterfile")]
internal class Crdcmf
{
    public int cmf_code { get; set; }

    public string descr { get; set; } = string.Empty;

    public int whrs { get; set; }

    public int quotes_needed { get; set; }

    public decimal exp_amount { get; set; }

    public string item { get; set; } = string.Empty;

    /// <summary>
    /// Built anew on every read, so changing the returned list never changes item. Null or empty
    /// item gives an empty list, and empty segments are dropped. A segment that is whitespace, "?"
    /// or not a number becomes 0. For example "12;?;abc; ;7" gives [12, 0, 0, 0, 7], and "12;;7"
    /// gives [12, 7].
    /// </summary>
    public List<int> itemValues
    {
        get
        {
            if (!string.IsNullOrEmpty(item))
            {
                return [.. item.Split(';', StringSplitOptions.RemoveEmptyEntries) // Remove empty entries
                    .Select(s =>
                    {
                        // Handle whitespace and "?" cases
                        if (string.IsNullOrWhiteSpace(s) || s == "?")
                        {
                            return 0;
                        }

                        // Try to parse, return parsed value or 0 if parsing fails
                        return int.TryParse(s, out int num) ? num : 0;
                    })];
            }
            return [];
        }
    }

    #region Column name constants
    internal static class Columns
    {
        public const string cmf_code = "\"cmf-code\"";
        public const string descr = "\"descr\"";
        public const string whrs = "\"whrs\"";
        public const string quotes_needed = "\"quotes-needed\"";
        public const string exp_amount = "\"exp-amount\"";
        public const string item = "\"item\"";
    }
    #endregion
}
