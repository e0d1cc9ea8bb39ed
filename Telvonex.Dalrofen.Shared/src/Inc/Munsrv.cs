/*
 * Carries one PUB.munsrv row as settable properties, paired with Columns constants that give the
 * quoted, hyphenated database names used to build queries. The decimals erf_id, unit_id, serv_id
 * and acc appear again in the Muntdf and Munthf row classes under the same column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Mun service Debtor — internal table.
/// </summary>
[TableMetadata("PUB.munsrv", "inc", Description = "Mun service Debtor")]
internal class Munsrv
{
    public decimal   erf_id            { get; set; }
    public decimal   unit_id           { get; set; }
    public decimal   serv_id           { get; set; }
    public int       type              { get; set; }
    public int       tarif             { get; set; }
    public int       category          { get; set; }
    /// <summary>
    /// active is an int rather than a bool, so any stored number, not only 0 and 1, round-trips
    /// unchanged.
    /// </summary>
    public int       active            { get; set; }
    public DateTime  start_date        { get; set; } = DateTime.MinValue;
    /// <summary>
    /// termination_date defaults to DateTime.MinValue like the other dates, so an unset value
    /// cannot be told apart from a stored DateTime.MinValue.
    /// </summary>
    public DateTime  termination_date  { get; set; } = DateTime.MinValue;
    public decimal   acc               { get; set; }
    public DateTime  creation_date     { get; set; } = DateTime.MinValue;
    public int       sv_pts            { get; set; }
    public decimal   quota             { get; set; }

    internal static class Columns
    {
        public const string erf_id            = "\"erf-id\"";
        public const string unit_id           = "\"unit-id\"";
        public const string serv_id           = "\"serv-id\"";
        public const string type              = "\"type\"";
        public const string tarif             = "\"tarif\"";
        public const string category          = "\"category\"";
        public const string active            = "\"active\"";
        public const string start_date        = "\"start-date\"";
        public const string termination_date  = "\"termination-date\"";
        public const string acc               = "\"acc\"";
        public const string creation_date     = "\"creation-date\"";
        public const string sv_pts            = "\"sv-pts\"";
        public const string quota             = "\"quota\"";
    }
}
