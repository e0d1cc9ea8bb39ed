/*
 * Models the PUB.ruledpdt table by pairing each quoted column name in Columns with a property of
 * the same name. Every field is an int except act_code.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.ruledpdt", "hrs",
     Description = "rule dependancies")]
    internal class Ruledpdt
    {
        internal static class Columns
        {
            public const string iss_no = "\"iss-no\"";
            public const string act_no = "\"act-no\"";
            public const string act_code = "\"act-code\"";
            public const string seq_no = "\"seq-no\"";
            public const string company = "\"company\"";
            public const string depend_act_no = "\"depend-act-no\"";
        }
        public int iss_no { get; set; }
        public int act_no { get; set; }
        public string act_code { get; set; } = string.Empty;
        public int seq_no { get; set; }
        public int company { get; set; }
        /// <summary>
        /// depend_act_no has the same int type as act_no, so the two can be compared directly.
        /// </summary>
        public int depend_act_no { get; set; }
    }
}
