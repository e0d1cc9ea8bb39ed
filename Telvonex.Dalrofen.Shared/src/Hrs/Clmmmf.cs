/*
 * Holds one mileage row of PUB.clmmmf for an employee: a base type, address, destination, integer
 * distance, seq and nearest airport code, with quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmmmf", "hrs", Description = "Claims Mileage Masterfile")]
internal class Clmmmf
{
    public int emp_code { get; set; }
    public string base_type { get; set; } = string.Empty;
    public string address { get; set; } = string.Empty;
    public string destination { get; set; } = string.Empty;
    /// <summary>
    /// distance is an int, so it holds whole units only, unlike the decimal start_km and end_km on
    /// Clmdcf.
    /// </summary>
    public int distance { get; set; }
    public int seq { get; set; }
    public string nearest_airport_code { get; set; } = string.Empty;


    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string base_type = "\"base-type\"";
        public const string address = "\"address\"";
        public const string destination = "\"destination\"";
        public const string distance = "\"distance\"";
        public const string seq = "\"seq\"";
        public const string nearest_airport_code = "\"nearest-airport-code\"";
    }
}
