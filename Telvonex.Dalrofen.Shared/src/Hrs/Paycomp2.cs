using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Workmens Compensation (Sick Leave Periods)
/// </summary>
[TableMetadata("PUB.paycomp2", "hrs", Description = "Workmens Compensation (Sick Leave Periods)")]
internal class Paycomp2
{
    /// <summary>INIT case-no var ?</summary>
    public string case_no { get; set; } = string.Empty;

    /// <summary>INIT wc2-sick-from var 9999/99/99</summary>
    public DateTime wc2_sick_from { get; set; } = DateTime.MinValue;

    /// <summary>INIT wc2-sick-to var 9999/99/99</summary>
    public DateTime wc2_sick_to { get; set; } = DateTime.MinValue;

    /// <summary>Links Sick Leave Dates to a Wc/2 Form</summary>
    public int lform { get; set; }

    /// <summary>
    /// Quoted column names for query text.
    /// </summary>
    internal static class Columns
    {
        public const string case_no = "\"case-no\"";
        public const string wc2_sick_from = "\"wc2-sick-from\"";
        public const string wc2_sick_to = "\"wc2-sick-to\"";
        public const string lform = "\"lform\"";
    }
}
