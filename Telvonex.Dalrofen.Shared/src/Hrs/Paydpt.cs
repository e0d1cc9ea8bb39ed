/*
 * Holds one payroll department: its integer code, a description, a GL prefix, and the de_dat_chg
 * date and de_id_chg text that record a change. The nested constants quote each column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Payroll Department File
/// </summary>
[TableMetadata("PUB.paydpt", "hrs", Description = "Payroll Department File")]
internal class Paydpt
{
    public int code { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// gl_prefix is a string here, as is the gl_prefix field on Paycstpar.
    /// </summary>
    public string gl_prefix { get; set; } = string.Empty;

    /// <summary>CLASS de-dat-chg var ?</summary>
    public DateTime de_dat_chg { get; set; } = DateTime.MinValue;

    /// <summary>CLASS de-id-chg var ?</summary>
    public string de_id_chg { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string gl_prefix = "\"gl-prefix\"";
        public const string de_dat_chg = "\"de-dat-chg\"";
        public const string de_id_chg = "\"de-id-chg\"";
    }
}
