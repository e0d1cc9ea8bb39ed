/*
 * Holds one booking confirmation: the employee code, a date, the course code, an integer trainer
 * and a v_code. The quoted column names are kept for query text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Confirmation of bookings file.
/// </summary>
[TableMetadata("PUB.paycon", "hrs", Description = "Confirmation of bookings file.")]
internal class Paycon
{
    public int emp_code { get; set; }

    /// <summary>
    /// c_date starts at DateTime.MinValue, which stands for no date set instead of a null.
    /// </summary>
    public DateTime c_date { get; set; } = DateTime.MinValue;

    public string crse_code { get; set; } = string.Empty;

    public int crse_trainer { get; set; }

    public string v_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string c_date = "\"c-date\"";
        public const string crse_code = "\"crse-code\"";
        public const string crse_trainer = "\"crse-trainer\"";
        public const string v_code = "\"v-code\"";
    }
}
