/*
 * Holds one claim type row of PUB.clmtmf. It pairs a type and code with a description, GL suffix,
 * rate code, monthly and annual limits, expiry, id and facility, plus yes/no flags. rate_code has
 * the same int shape as Clmrmf.rate_code, and facility the same shape as Clmfmf.facility.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmtmf", "hrs", Description = "Claims Type Masterfile")]
internal class Clmtmf
{
    public string type { get; set; } = string.Empty;
    public string code { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
    public int gl_suffix { get; set; }
    public int rate_code { get; set; }
    public bool irp5_sched { get; set; }
    public bool reimburse { get; set; }
    /// <summary>
    /// The monthly and annual maximums are ints, so they hold whole units only. The class keeps no
    /// rule relating them, such as the monthly limit not exceeding the annual one.
    /// </summary>
    public int max_per_mth { get; set; }
    public int max_per_annum { get; set; }
    public bool can_use_voucher { get; set; }
    public int expire_after { get; set; }
    public int id { get; set; }
    public int facility { get; set; }
    
    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string gl_suffix = "\"gl-suffix\"";
        public const string rate_code = "\"rate-code\"";
        public const string irp5_sched = "\"irp5-sched\"";
        public const string reimburse = "\"reimburse\"";
        public const string max_per_mth = "\"max-per-mth\"";
        public const string max_per_annum = "\"max-per-annum\"";
        public const string can_use_voucher = "\"can-use-voucher\"";
        public const string expire_after = "\"expire-after\"";
        public const string id = "\"id\"";
        public const string facility = "\"facility\"";
    }
}
