/*
 * Holds one PUB.munstr row: a street name, a suburb number, and start and end numbers. Columns
 * constants give the quoted database column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors Street Masterfile — internal table used for street validation.
/// </summary>
[TableMetadata("PUB.munstr", "inc", Description = "Debtors Street Masterfile. (Street Validation File)")]
internal class Munstr
{
    public string   str_name       { get; set; } = string.Empty;
    /// <summary>
    /// Start and end numbers are strings, so compared as text "10" sorts before "9"; a numeric
    /// range check must parse them first.
    /// </summary>
    public string   str_start_no   { get; set; } = string.Empty;
    public string   str_end_no     { get; set; } = string.Empty;
    public int      str_suburb     { get; set; }

    internal static class Columns
    {
        public const string str_name      = "\"str-name\"";
        public const string str_start_no  = "\"str-start-no\"";
        public const string str_end_no    = "\"str-end-no\"";
        public const string str_suburb    = "\"str-suburb\"";
    }
}
