/*
 * Maps a row of table PUB.payptfaf in the hrs schema onto typed properties: amount, instal and
 * balance each sit beside an old_ value, plus codes, recnum and the dat_chg, prog_name and chg_id
 * fields. Every property starts at 0, an empty string or DateTime.MinValue, so a new instance
 * holds no nulls. The nested Columns class gives each column name as a double-quoted SQL
 * identifier, which names with hyphens such as emp-code need. The properties use underscores
 * instead, because C# names cannot contain hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// payptfaf
/// </summary>
[TableMetadata("PUB.payptfaf", schema: "hrs", Description = "payptfaf")]
internal class Payptfaf
{
    public int emp_code { get; set; } = 0;

    public int item_code { get; set; } = 0;

    public int recnum { get; set; } = 0;

    public decimal amount { get; set; } = 0;

    public decimal old_amount { get; set; } = 0;

    public decimal instal { get; set; } = 0;

    public decimal old_instal { get; set; } = 0;

    public decimal balance { get; set; } = 0;

    public decimal old_balance { get; set; } = 0;

    public string @ref { get; set; } = string.Empty;

    public DateTime dat_chg { get; set; } = DateTime.MinValue;

    public string prog_name { get; set; } = string.Empty;

    public string chg_id { get; set; } = string.Empty;

    public string inp_status { get; set; } = string.Empty;

    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string dat_chg = "\"dat-chg\"";
        public const string recnum = "\"recnum\"";
        public const string prog_name = "\"prog-name\"";
        public const string chg_id = "\"chg-id\"";
        public const string amount = "\"amount\"";
        public const string old_amount = "\"old-amount\"";
        public const string instal = "\"instal\"";
        public const string old_instal = "\"old-instal\"";
        public const string balance = "\"balance\"";
        public const string old_balance = "\"old-balance\"";
        public const string inp_status = "\"inp-status\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
    }
}
