/*
 * Holds one row of the PUB.munrpt table, where the type column is semicolon-separated text that
 * typeValues reads as integers.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrpt", "inc", Description = "Debtors Report Definition File. (Report Layout File)")]
internal class Munrpt
{
    public string name { get; set; } = string.Empty;
    public int colmn { get; set; }
    public string type { get; set; } = string.Empty;
    /// <summary>
    /// Follows the same rules as Munrmf's integer lists: empty text gives an empty list, and
    /// "1;?;x;4" gives 1, 0, 0, 4.
    /// </summary>
    public List<int> typeValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(type))
            {
                return new List<int>();
            }
            return type.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0)
                  .ToList(); 
        } 
    }
    public string col_hding { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string name = "\"name\"";
        public const string colmn = "\"colmn\"";
        public const string type = "\"type\"";
        public const string col_hding = "\"col-hding\"";
    }
}
