/*
 * Maps one row of PUB.munmjt, a journal setup record like Munmjf but with a sequence number and a
 * debit_gl string in place of contra_gl and percentage.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmjt. Municipal Journal Setup
    /// </summary>
    [TableMetadata("PUB.munmjt", "inc", Description = "Municipal Journal Setup")]
    internal class Munmjt
    {
        public decimal acc { get; set; }

        public int type { get; set; }

        public string ident { get; set; } = string.Empty;

        public int seq_no { get; set; }

        /// <summary>
        /// debit_gl is stored as text and starts empty, so it is never null on a new object.
        /// </summary>
        public string debit_gl { get; set; } = string.Empty;

        public int company { get; set; }

        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string type = "\"type\"";
            public const string ident = "\"ident\"";
            public const string seq_no = "\"seq-no\"";
            public const string debit_gl = "\"debit-gl\"";
            public const string company = "\"company\"";
        }
    }
}
