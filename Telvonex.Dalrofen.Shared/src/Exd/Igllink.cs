/*
 * Maps a row of PUB.igllink to a string link with its description, five decimal account numbers
 * and three int codes, plus Columns of quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.igllink", "exd", Description = "Links igl Accounts To Create Complete Transaction")]
    class Igllink
    {
        public string link { get; set; } = string.Empty;
        public string descrip { get; set; } = string.Empty;
        /// <summary>
        /// Account numbers are decimal, as acct_no is in Iglnam, Iglrlin and Iglrpf, so they
        /// compare with those fields without conversion.
        /// </summary>
        public decimal post_acc1 { get; set; }
        public decimal contra1 { get; set; }
        public decimal post_acc2 { get; set; }
        public decimal contra2 { get; set; }
        public decimal ctrl_acc { get; set; }
        public int type { get; set; }
        public int code { get; set; }
        public int exp_type { get; set; }

        internal static class Columns
        {
            public const string link = @"""link""";
            public const string descrip = @"""descrip""";
            /// <summary>
            /// Hyphenated names such as post-acc1 and ctrl-acc are usable as identifiers only in
            /// their quoted form, which is why the quotes are part of each constant.
            /// </summary>
            public const string post_acc1 = @"""post-acc1""";
            public const string contra1 = @"""contra1""";
            public const string post_acc2 = @"""post-acc2""";
            public const string contra2 = @"""contra2""";
            public const string ctrl_acc = @"""ctrl-acc""";
            public const string type = @"""type""";
            public const string code = @"""code""";
            public const string exp_type = @"""exp-type""";
        }
    }
}
