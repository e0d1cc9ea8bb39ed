/*
 * Maps one row of the PUB.munshf table to settable properties, with a nested Columns class holding
 * each column's quoted database name. Property names use underscores where the column names use
 * hyphens, so SQL text must take its names from Columns, not from the properties. The class holds
 * values only and runs no logic.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Sales History File — internal table.
/// </summary>
[TableMetadata("PUB.munshf", "inc", Description = "Sales History File")]
internal class Munshf
{
    public decimal                         erf_no         { get; set; }
    /// <summary>
    /// Dates start at DateTime.MinValue and strings at string.Empty, so a new instance holds no
    /// nulls until a caller assigns one.
    /// </summary>
    public DateTime                        sale_date      { get; set; } = DateTime.MinValue;
    public DateTime                        deed_date      { get; set; } = DateTime.MinValue;
    public string                          deed_no        { get; set; } = string.Empty;
    public decimal                         price          { get; set; }
    public string                          name           { get; set; } = string.Empty;
    public string                          comments       { get; set; } = string.Empty;
    public int                             company        { get; set; }
    public int                             suburb         { get; set; }
    public int                             dept           { get; set; }
    public string                          sub_erf_no     { get; set; } = string.Empty;
    public string                          st_addr        { get; set; } = string.Empty;
    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as a property name; the column itself is plain
    /// ref.
    /// </summary>
    public string                          @ref           { get; set; } = string.Empty;
    public int                             zone           { get; set; }
    public string                          size           { get; set; } = string.Empty;
    public bool                            vacant         { get; set; }
    public string                          diagram_deed   { get; set; } = string.Empty;

    /// <summary>
    /// Each constant wraps the name in double quotes, the SQL delimited-identifier form, which a
    /// hyphenated name such as erf-no needs so it is read as one identifier rather than as a
    /// subtraction.
    /// </summary>
    internal static class Columns
    {
        public const string erf_no       = "\"erf-no\"";
        public const string sale_date    = "\"sale-date\"";
        public const string deed_date    = "\"deed-date\"";
        public const string deed_no      = "\"deed-no\"";
        public const string price        = "\"price\"";
        public const string name         = "\"name\"";
        public const string comments     = "\"comments\"";
        public const string company      = "\"company\"";
        public const string suburb       = "\"suburb\"";
        public const string dept         = "\"dept\"";
        public const string sub_erf_no   = "\"sub-erf-no\"";
        public const string st_addr      = "\"st-addr\"";
        public const string @ref         = "\"ref\"";
        public const string zone         = "\"zone\"";
        /// <summary>
        /// These constants are not in property order (vacant comes before size), so code must pair
        /// them with properties by name, never by position.
        /// </summary>
        public const string vacant       = "\"vacant\"";
        public const string size         = "\"size\"";
        public const string diagram_deed = "\"diagram-deed\"";
    }
}
