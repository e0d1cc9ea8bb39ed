/*
 * Holds one row of PUB.mundcf, which its attribute describes as debtors batch transactions, as a
 * class with one settable property for each column. The nested Columns constants give the quoted
 * database names to use in place of the property names. Strings start empty, numbers start at zero
 * and the date starts at DateTime.MinValue, so an instance that has not been filled never returns
 * null. Besides the batch and amount fields, the class carries ledger coding strings such as
 * region, fund and function, plus currency fields.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.mundcf", "inc", Description = "Debtors Batch Transactions. (Consumers Transaction Capture File)")]
    internal class Mundcf
    {

        public int batch_no { get; set; } = 0;
        public int seq { get; set; } = 0;
        public decimal acc { get; set; } = 0m;
        /// <summary>
        /// Because the default is DateTime.MinValue and not null, code must compare against
        /// MinValue to tell that a date was never set.
        /// </summary>
        public DateTime tr_date { get; set; } = DateTime.MinValue;
        public string @ref { get; set; } = string.Empty;
        public decimal amt { get; set; } = 0m;
        public int age { get; set; } = 0;
        public int bmf_type { get; set; } = 0;
        public string gl_alloc { get; set; } = string.Empty;
        public decimal vat_amt { get; set; } = 0m;
        public int company { get; set; } = 0;
        public string rec_status { get; set; } = string.Empty;
        public string trans_desc { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string nproject { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;
        public string fund { get; set; } = string.Empty;
        public string nitem { get; set; } = string.Empty;
        public string nfunction { get; set; } = string.Empty;
        public string function { get; set; } = string.Empty;
        public string curr_code { get; set; } = string.Empty;
        public decimal xchg_rate { get; set; } = 0m;
        public decimal curr_amount { get; set; } = 0m;

        internal static class Columns
        {
            public const string batch_no = "\"batch-no\"";
            public const string seq = "\"seq\"";
            public const string acc = "\"acc\"";
            public const string tr_date = "\"tr-date\"";
            public const string @ref = "\"ref\"";
            public const string amt = "\"amt\"";
            public const string age = "\"age\"";
            public const string bmf_type = "\"bmf-type\"";
            public const string gl_alloc = "\"gl-alloc\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string company = "\"company\"";
            public const string rec_status = "\"rec-status\"";
            public const string trans_desc = "\"trans-desc\"";
            public const string region = "\"region\"";
            public const string nproject = "\"nproject\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string nitem = "\"nitem\"";
            public const string nfunction = "\"nfunction\"";
            public const string function = "\"function\"";
            /// <summary>
            /// The three currency columns keep underscores in their names, unlike the hyphenated
            /// columns above them. A column name therefore cannot be built by turning every
            /// underscore into a hyphen; use these constants.
            /// </summary>
            public const string curr_code = "\"curr_code\"";
            public const string xchg_rate = "\"xchg_rate\"";
            public const string curr_amount = "\"curr_amount\"";
        }
    }
}
