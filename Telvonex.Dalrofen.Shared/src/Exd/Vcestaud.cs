/*
 * Holds one row of the PUB.vcestaud table, which carries yr, type, code and exp_type together with
 * audit date, time, pass code and program fields. The nested Columns class gives the quoted SQL
 * name of each of its 21 properties, with underscores turned into hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcestaud", "exd", Description = "Audit Annual Estimate File")]
   
    internal class Vcestaud
    {
        public int yr { get; set; }
        public int type { get; set; }
        public int code { get; set; }
        public int exp_type { get; set; }
        /// <summary>
        /// aud_date starts at DateTime.MinValue, while aud_time is separate text, so the audit
        /// moment is stored in two fields that nothing here combines.
        /// </summary>
        public DateTime aud_date { get; set; } = DateTime.MinValue;
        public string aud_time { get; set; } = string.Empty;
        /// <summary>
        /// pass_code defaults to an empty string, not null, like every text field in this class.
        /// </summary>
        public string pass_code { get; set; } = string.Empty;
        public int company { get; set; }
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public decimal gl_acct { get; set; }
        public string idp_prog { get; set; } = string.Empty;
        public string prog { get; set; } = string.Empty;
        /// <summary>
        /// proj_no is an int and gl_acct a decimal, so both default to 0 rather than to empty text.
        /// </summary>
        public int proj_no { get; set; }
        public string alloc { get; set; } = string.Empty;
        public string vat_type { get; set; } = string.Empty;

        /// <summary>
        /// Columns lists the four audit fields last, unlike the property order, so match by name,
        /// not by position.
        /// </summary>
        internal static class Columns
        {
            public const string yr = "\"yr\"";
            public const string type = "\"type\"";
            public const string code = "\"code\"";
            public const string exp_type = "\"exp-type\"";
            public const string company = "\"company\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string gl_acct = "\"gl-acct\"";
            public const string idp_prog = "\"idp-prog\"";
            public const string proj_no = "\"proj-no\"";
            public const string alloc = "\"alloc\"";
            public const string vat_type = "\"vat-type\"";
            public const string aud_date = "\"aud-date\"";
            public const string aud_time = "\"aud-time\"";
            public const string pass_code = "\"pass-code\"";
            public const string prog = "\"prog\"";
        }
    }
}
