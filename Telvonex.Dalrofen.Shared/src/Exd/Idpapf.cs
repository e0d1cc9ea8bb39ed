/*
 * Holds one row of the IDP year table, with a year, a type number and a date, and keeps the quoted
 * column names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpapf", "exd", Description = "IDP Year")]
internal class Idpapf
{
    /// <summary>
    /// Cost Centre Year
    /// </summary>
    public int yr { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Date
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    internal static class Columns
    {
        public const string yr = "\"yr\"";
        public const string type = "\"type\"";
        /// <summary>
        /// The tr_date property maps to the hyphenated column tr-date and reads as
        /// DateTime.MinValue when it has not been set.
        /// </summary>
        public const string tr_date = "\"tr-date\"";
    }
}
