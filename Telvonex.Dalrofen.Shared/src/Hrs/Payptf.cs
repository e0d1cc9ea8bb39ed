/*
 * Holds one row of PUB.payptf: an int emp_code and item_code, a start and end period, decimal
 * amount, instal, balance and prev_calc, text fields gl_acc, ref, nproject, region and ncosting, a
 * rep flag and an int tr_no. Every field has a non-null default, and Columns gives the quoted
 * column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.payptf", "hrs", Description = "period transaction file")]
    internal class Payptf
    {
        public int emp_code { get; set; } = 0;
        public int item_code { get; set; } = 0;
        /// <summary>
        /// st_pd and end_pd are int periods. Nothing here checks that st_pd is not after end_pd.
        /// </summary>
        public int st_pd { get; set; } = 0;
        public int end_pd { get; set; } = 0;
        /// <summary>
        /// amount, instal and balance are separate decimals. The class does not recompute balance
        /// from the other two, so whatever sets them must keep them consistent.
        /// </summary>
        public decimal amount { get; set; } = 0m;
        public decimal instal { get; set; } = 0m;
        public decimal balance { get; set; } = 0m;
        public string gl_acc { get; set; } = string.Empty;
        public bool rep { get; set; } = false;
        /// <summary>
        /// ref again needs the @ prefix because it is a C# keyword.
        /// </summary>
        public string @ref { get; set; } = string.Empty;
        public decimal prev_calc { get; set; } = 0m;
        public int tr_no { get; set; } = 0;
        public string nproject { get; set; } = string.Empty;
        public string region { get; set; } = string.Empty;
        public string ncosting { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string item_code = "\"item-code\"";
            public const string st_pd = "\"st-pd\"";
            public const string end_pd = "\"end-pd\"";
            public const string amount = "\"amount\"";
            public const string instal = "\"instal\"";
            public const string balance = "\"balance\"";
            public const string gl_acc = "\"gl-acc\"";
            public const string rep = "\"rep\"";
            public const string @ref = "\"ref\"";
            public const string prev_calc = "\"prev-calc\"";
            public const string tr_no = "\"tr-no\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
        }
    }
}
