/*
 * Holds one row of the PUB.vcetf table, seven fields with their quoted column names in the nested
 * Columns class.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.vcetf", "exd", Description = "Expenditure Type File")]

   internal class Vcetf
    {
        public string category { get; set; } = string.Empty;
        public int exp_type { get; set; }
        public string desc1 { get; set; } = string.Empty;
        public string post_cat { get; set; } = string.Empty;
        public int company { get; set; } 
        public string nitem { get; set; } = string.Empty;
        /// <summary>
        /// cc_exp_type is an int separate from exp_type, and nothing in this class links the two.
        /// </summary>
        public int cc_exp_type { get; set; }

        /// <summary>
        /// Each quoted name swaps underscores for hyphens, so post_cat is "post-cat" and
        /// cc_exp_type is "cc-exp-type".
        /// </summary>
        internal static class Columns
        {
            public const string category = "\"category\"";
            public const string exp_type = "\"exp-type\"";
            public const string desc1 = "\"desc1\"";
            public const string post_cat = "\"post-cat\"";
            public const string company = "\"company\"";
            public const string nitem = "\"nitem\"";
            public const string cc_exp_type = "\"cc-exp-type\"";    
        }
    }
}
