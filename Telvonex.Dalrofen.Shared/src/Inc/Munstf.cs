/*
 * Holds one PUB.munstf row: the text fields st_code and descrip, decimal values mostly in e_ and
 * w_ pairs, text fields program, letter and contract, and a jnl_job flag. Columns supplies the
 * double-quoted database names, which swap each underscore for a hyphen. For example, e_deposit
 * maps to "e-deposit".
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Connect Disconnection — internal table.
/// </summary>
[TableMetadata("PUB.munstf", "inc", Description = "Connect Disconnection")]
internal class Munstf
{
    public string      st_code       { get; set; } = string.Empty;
    public string      descrip       { get; set; } = string.Empty;
    public decimal     e_deposit     { get; set; }
    public decimal     w_deposit     { get; set; }
    public decimal     e_connect     { get; set; }
    public decimal     w_connect     { get; set; }
    public decimal     e_cable       { get; set; }
    /// <summary>
    /// e_cable and e_augmen have no w_ counterparts, so code that walks the e_/w_ pairs must handle
    /// these two separately.
    /// </summary>
    public decimal     e_augmen      { get; set; }
    public decimal     e_price       { get; set; }
    public decimal     w_price       { get; set; }
    public string      program       { get; set; } = string.Empty;
    public string      letter        { get; set; } = string.Empty;
    public string      contract      { get; set; } = string.Empty;
    /// <summary>
    /// jnl_job is a bool, so a new instance reads false until it is set.
    /// </summary>
    public bool        jnl_job       { get; set; }

    internal static class Columns
    {
        public const string st_code     = "\"st-code\"";
        public const string descrip     = "\"descrip\"";
        public const string e_deposit   = "\"e-deposit\"";
        public const string w_deposit   = "\"w-deposit\"";
        public const string e_connect   = "\"e-connect\"";
        public const string w_connect   = "\"w-connect\"";
        public const string e_cable     = "\"e-cable\"";
        public const string e_augmen    = "\"e-augmen\"";
        public const string e_price     = "\"e-price\"";
        public const string w_price     = "\"w-price\"";
        public const string program     = "\"program\"";
        public const string letter      = "\"letter\"";
        public const string contract    = "\"contract\"";
        public const string jnl_job     = "\"jnl-job\"";
    }
}
