/*
 * Holds one PUB.munsts row: integer fields such as company, period, dept and no_accts alongside
 * decimal totals. Columns gives each field's quoted database name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debit YTD Stats — internal table.
/// </summary>
[TableMetadata("PUB.munsts", "inc", Description = "Debit YTD Stats")]
internal class Munsts
{
    public int       company   { get; set; }
    public int       period    { get; set; }
    public int       dept      { get; set; }
    public int       cons_code { get; set; }
    public int       tar_type  { get; set; }
    public int       tarif     { get; set; }
    public int       no_accts  { get; set; }
    /// <summary>
    /// basic, units, amt and subs_amt are decimal, which keeps base-10 values exact, while pts and
    /// no_accts are int. Putting a decimal sum back into pts needs an explicit cast that drops the
    /// fraction, so 2.7 becomes 2.
    /// </summary>
    public decimal   basic     { get; set; }
    public decimal   units     { get; set; }
    public int       pts       { get; set; }
    public decimal   amt       { get; set; }
    public decimal   subs_amt  { get; set; }

    internal static class Columns
    {
        public const string company    = "\"company\"";
        public const string period     = "\"period\"";
        public const string dept       = "\"dept\"";
        public const string cons_code  = "\"cons-code\"";
        public const string tar_type   = "\"tar-type\"";
        public const string tarif      = "\"tarif\"";
        public const string no_accts   = "\"no-accts\"";
        public const string basic      = "\"basic\"";
        public const string units      = "\"units\"";
        public const string pts        = "\"pts\"";
        public const string amt        = "\"amt\"";
        public const string subs_amt   = "\"subs-amt\"";
    }
}
