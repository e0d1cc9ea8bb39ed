using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Maps years of service to the days granted for a leave type, one row for each pair.
/// </summary>
[TableMetadata("PUB.lvyearsvc", "hrs", Description = "Leave year")]
internal class Lvyearsvc
{
    /// <summary>
    /// Lv type longType
    /// Lvyearsvc/lvLvType/lv-type
    /// </summary>
    public string lv_type { get; set; } = string.Empty;

    /// <summary>
    /// Yrs svc yearOfService
    /// Lvyearsvc/lvYter/lv-yrs-svc
    /// </summary>
    public int lv_yrs_svc { get; set; }

    /// <summary>
    /// Days given leaveDays
    /// Lvyearsvc/lvTerm/lv-days-given
    /// </summary>
    public int lv_days_given { get; set; }
    /// <summary>
    /// Quoted names, needed because of the hyphens.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Holds a leave type code as a string.
        /// </summary>
        public const string lv_type = "\"lv-type\"";
        /// <summary>
        /// Whole years only, since this is an int.
        /// </summary>
        public const string lv_yrs_svc = "\"lv-yrs-svc\"";
        /// <summary>
        /// Whole days only, since this is an int.
        /// </summary>
        public const string lv_days_given = "\"lv-days-given\"";
    }
}
