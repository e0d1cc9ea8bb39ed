/*
 * Defines one course type: its code and description, duration, type, modules, qualification,
 * institution, prerequisite and target text, and the minimum and maximum attendance counts.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Course Type
/// </summary>
[TableMetadata("PUB.paycrse", "hrs", Description = "Course Type")]
internal class Paycrse
{
    /// <summary>
    /// crse_min_attend and crse_max_attend are separate plain ints. Nothing in this class checks
    /// that the minimum is at or below the maximum.
    /// </summary>
    public int crse_min_attend { get; set; }

    /// <summary>INIT crse-desc var x(40) /*Description*/</summary>
    public string crse_desc { get; set; } = string.Empty;

    public int crse_duration { get; set; }

    public string crse_type { get; set; } = string.Empty;

    public string crse_modules { get; set; } = string.Empty;

    public int crse_max_attend { get; set; }

    /// <summary>
    /// crse_code is a string here, matching in name and type the crse_code field in Paycon, Paycdf
    /// and Paybur.
    /// </summary>
    public string crse_code { get; set; } = string.Empty;

    public string crse_qual { get; set; } = string.Empty;

    /// <summary>CLASS crse-inst var x(35)</summary>
    public string crse_inst { get; set; } = string.Empty;

    public string crse_prereq { get; set; } = string.Empty;

    /// <summary>CLASS crse-target var x(35)</summary>
    public string crse_target { get; set; } = string.Empty;

    /// <summary>
    /// The constants follow the property order, and each quotes its hyphenated column name.
    /// </summary>
    internal static class Columns
    {
        public const string crse_min_attend = "\"crse-min-attend\"";
        public const string crse_desc = "\"crse-desc\"";
        public const string crse_duration = "\"crse-duration\"";
        public const string crse_type = "\"crse-type\"";
        public const string crse_modules = "\"crse-modules\"";
        public const string crse_max_attend = "\"crse-max-attend\"";
        public const string crse_code = "\"crse-code\"";
        public const string crse_qual = "\"crse-qual\"";
        public const string crse_inst = "\"crse-inst\"";
        public const string crse_prereq = "\"crse-prereq\"";
        public const string crse_target = "\"crse-target\"";
    }
}
