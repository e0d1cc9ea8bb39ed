/*
 * Holds one claim-facility row of PUB.clmfmf: an int facility number with a description, submit
 * month, decimal amount, two base-type strings and a force_link flag.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.clmfmf", "hrs", Description = "Claim Facilities")]
internal class Clmfmf
{
    public int facility { get; set; }
    public string description { get; set; } = string.Empty;
    public int submit_month { get; set; }
    public decimal amount { get; set; }
    public string home_basetype { get; set; } = string.Empty;
    public string ct_basetype { get; set; } = string.Empty;
    public bool force_link { get; set; }

    /// <summary>
    /// force_link comes before the two basetype constants here, unlike the property order;
    /// constants are used by name, so their order has no effect.
    /// </summary>
    internal static class Columns
    {
        public const string facility = "\"facility\"";
        public const string description = "\"description\"";
        public const string submit_month = "\"submit-month\"";
        public const string amount = "\"amount\"";
        public const string force_link = "\"force-link\"";
        public const string home_basetype = "\"home-basetype\"";
        public const string ct_basetype = "\"ct-basetype\"";
    }
}
