/*
 * Holds one claim line from PUB.clmdcf, with the claim_no, type and emp_code fields that the
 * header class Clmtcf also has. The line also holds trip details such as airports, dates, amounts,
 * kilometres and boarding-pass fields. Many values come in start_ and end_ pairs (amount, proof,
 * doc, rate, km, seq, return, public); the class stores each pair side by side without relating
 * them. Strings default to string.Empty and dates to DateTime.MinValue. The nested Columns class
 * gives each property's quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmdcf", "hrs", Description = "Claim Header Lines")]
internal class Clmdcf
{
    public int claim_no { get; set; }
    public string type { get; set; } = string.Empty;
    public int emp_code { get; set; }
    public int trans_no { get; set; }
    /// <summary>
    /// trn_date, from_date and to_date are non-nullable, so an unset date reads as
    /// DateTime.MinValue; a test for a missing date compares with that value.
    /// </summary>
    public DateTime trn_date { get; set; } = DateTime.MinValue;
    public string from_airport { get; set; } = string.Empty;
    public string to_airport { get; set; } = string.Empty;
    public DateTime from_date { get; set; } = DateTime.MinValue;
    public DateTime to_date { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Money amounts are decimal, so cents are kept without binary rounding.
    /// </summary>
    public decimal amount { get; set; }
    public string rec_status { get; set; } = string.Empty;
    public string code { get; set; } = string.Empty;
    public decimal start_amount { get; set; }
    public bool start_proof { get; set; }
    public string start_doc { get; set; } = string.Empty;
    public int end_rate { get; set; }
    public int start_rate { get; set; }
    public bool end_proof { get; set; }
    public string end_doc { get; set; } = string.Empty;
    /// <summary>
    /// Kilometre readings are decimal, so fractional distances are kept, unlike the int distance on
    /// Clmmmf.
    /// </summary>
    public decimal start_km { get; set; }
    public decimal end_km { get; set; }
    public decimal end_amount { get; set; }
    public int start_seq { get; set; }
    public int end_seq { get; set; }
    public int facility { get; set; }
    public string bp_class { get; set; } = string.Empty;
    public string bp_traveller { get; set; } = string.Empty;
    public string bp_flight_no { get; set; } = string.Empty;
    public string bp_reference { get; set; } = string.Empty;
    /// <summary>
    /// bp_boarding_time, entry_time and exit_time are plain ints; the class attaches no unit or
    /// format to them.
    /// </summary>
    public int bp_boarding_time { get; set; }
    public bool start_return { get; set; }
    public bool end_return { get; set; }
    public bool start_public { get; set; }
    public bool end_public { get; set; }
    public int entry_time { get; set; }
    public int exit_time { get; set; }


    /// <summary>
    /// Each value is a double-quoted identifier because names like bp-flight-no hold hyphens;
    /// insert them into SQL text as they are.
    /// </summary>
    internal static class Columns
    {
        public const string claim_no = "\"claim-no\"";
        public const string type = "\"type\"";
        public const string emp_code = "\"emp-code\"";
        public const string trans_no = "\"trans-no\"";
        public const string trn_date = "\"trn-date\"";
        public const string from_airport = "\"from-airport\"";
        public const string to_airport = "\"to-airport\"";
        public const string from_date = "\"from-date\"";
        public const string to_date = "\"to-date\"";
        public const string amount = "\"amount\"";
        public const string rec_status = "\"rec-status\"";
        public const string code = "\"code\"";
        public const string start_amount = "\"start-amount\"";
        public const string start_proof = "\"start-proof\"";
        public const string start_doc = "\"start-doc\"";
        public const string end_rate = "\"end-rate\"";
        public const string start_rate = "\"start-rate\"";
        public const string end_proof = "\"end-proof\"";
        public const string end_doc = "\"end-doc\"";
        public const string start_km = "\"start-km\"";
        public const string end_km = "\"end-km\"";
        public const string end_amount = "\"end-amount\"";
        public const string start_seq = "\"start-seq\"";
        public const string end_seq = "\"end-seq\"";
        public const string facility = "\"facility\"";
        public const string bp_class = "\"bp-class\"";
        public const string bp_traveller = "\"bp-traveller\"";
        public const string bp_flight_no = "\"bp-flight-no\"";
        public const string bp_reference = "\"bp-reference\"";
        public const string bp_boarding_time = "\"bp-boarding-time\"";
        public const string start_return = "\"start-return\"";
        public const string end_return = "\"end-return\"";
        public const string start_public = "\"start-public\"";
        public const string end_public = "\"end-public\"";
        public const string entry_time = "\"entry-time\"";
        public const string exit_time = "\"exit-time\"";
    }
}
