/*
 * Maps one row of PUB.deptyp, keyed by dmf_type, with typ_desc, a four-character rec_code and a
 * decimal expend_gl. The same "dmf-type" column name also appears in Depdmf and Depdcf.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.deptyp", "inc", Description = "Deposit Type Codes")]
internal class Deptyp
{
    public int dmf_type { get; set; } // int, primary key
    public string typ_desc { get; set; } = string.Empty; // varchar size: 20
    public string rec_code { get; set; } = string.Empty; // varchar size: 4
    /// <summary>
    /// expend_gl is held as a decimal, not as text.
    /// </summary>
    public decimal expend_gl { get; set; } // decimal

    public Deptyp()
    { }

    internal static class Columns
    {
        public const string dmf_type = "\"dmf-type\"";
        public const string typ_desc = "\"typ-desc\"";
        public const string rec_code = "\"rec-code\"";
        public const string expend_gl = "\"expend-gl\"";
    }
}
