/*
 * Holds one row of PUB.payhsocc in the hrs group. It links an employee code to a house_code, which
 * is also a column of Payhouse, with a rent and in and out dates.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payhsocc", "hrs", Description = "Municipality Housing Occupants")]
internal class Payhsocc
{
    public int emp_code { get; set; }
    public string house_code { get; set; } = string.Empty;
    public decimal occ_rent { get; set; }
    public DateTime occ_in_date { get; set; }
    /// <summary>
    /// occ_out_date is non-nullable, so an instance never given one reads DateTime.MinValue, not
    /// null.
    /// </summary>
    public DateTime occ_out_date { get; set; }

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string house_code = "\"house-code\"";
        public const string occ_rent = "\"occ-rent\"";
        public const string occ_in_date = "\"occ-in-date\"";
        public const string occ_out_date = "\"occ-out-date\"";
    }

}
