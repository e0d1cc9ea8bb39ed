/*
 * Holds one row of PUB.mundept, which its attribute describes as the debtors department
 * masterfile. It has one settable property for each column and a Columns class with the quoted,
 * hyphenated database names. All strings start empty and all numbers start at zero.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mundept", "inc", Description = "Debtors Department Masterfile. (Consumer Department File)")]
    internal class Mundept
    {

        /// <summary>
        /// Here code is an int, while PUB.mundca stores a column named code as a string, so
        /// comparing the two needs an explicit conversion.
        /// </summary>
        public int code { get; set; } = 0;
        public string desc_eng { get; set; } = string.Empty;
        public string desc_afr { get; set; } = string.Empty;
        public int gl_prefix { get; set; } = 0;
        public string cof_desc { get; set; } = string.Empty;
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string pcode { get; set; } = string.Empty;
        public string vat_reg_no { get; set; } = string.Empty;
        public int pay_no { get; set; } = 0;

        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string desc_eng = "\"desc-eng\"";
            public const string desc_afr = "\"desc-afr\"";
            public const string gl_prefix = "\"gl-prefix\"";
            public const string cof_desc = "\"cof-desc\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string pcode = "\"pcode\"";
            public const string vat_reg_no = "\"vat-reg-no\"";
            public const string pay_no = "\"pay-no\"";
        }
    }
}
