/*
 * Holds one row of the PUB.crdndf table as settable properties. The quoted column name for each
 * property is kept in the nested Columns class. The TableMetadata attribute names the table and
 * describes it as the creditors notes masterfile.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdndf", "exd", Description = "Creditors Notes Masterfile. (Notes Description File)")]
    internal class Crdndf
    {
        public int company { get; set; }
        public int account { get; set; }
        public decimal amt { get; set; }
        public int seq_no { get; set; }

        public DateTime eff_date { get; set; } = DateTime.MinValue;
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;

        public DateTime eff_datetime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Each constant quotes the name and turns underscores into hyphens, so seq_no maps to
        /// "seq-no".
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string account = "\"account\"";
            public const string eff_date = "\"eff-date\"";
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
            public const string amt = "\"amt\"";
            public const string seq_no = "\"seq-no\"";
            public const string eff_datetime = "\"eff-datetime\"";
        }
    }
}
