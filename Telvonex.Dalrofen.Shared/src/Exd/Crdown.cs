/*
 * Holds one row of the PUB.crdown table, which its attribute describes as ownership and management
 * details, as settable properties with the quoted column names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.crdown", "exd", Description = "Ownership and Management Details")]
    internal class Crdown
    {
        /// <summary>
        /// qpf_no is a decimal, not an int, unlike br_code and account in the same row.
        /// </summary>
        public decimal qpf_no { get; set; }
        public int seq { get; set; }
        public string first_name { get; set; } = string.Empty;
        public string surname { get; set; } = string.Empty;
        public string idno { get; set; } = string.Empty;
        public string gender { get; set; } = string.Empty;
        /// <summary>
        /// perc_share and perc_involve are decimals, so fractional values keep their exact digits;
        /// the class sets no range on them.
        /// </summary>
        public decimal perc_share { get; set; }
        public decimal perc_involve { get; set; }
        public bool disabled { get; set; }
        public bool hdi_stat { get; set; }
        public string capacity { get; set; } = string.Empty;
        public int br_code { get; set; }
        public int account { get; set; }

        /// <summary>
        /// Underscores become hyphens in the column names, so first_name is stored under
        /// "first-name" and hdi_stat under "hdi-stat".
        /// </summary>
        internal static class Columns
        {
            public const string qpf_no = "\"qpf-no\"";
            public const string seq = "\"seq\"";
            public const string first_name = "\"first-name\"";
            public const string surname = "\"surname\"";
            public const string idno = "\"idno\"";
            public const string gender = "\"gender\"";
            public const string perc_share = "\"perc-share\"";
            public const string perc_involve = "\"perc-involve\"";
            public const string disabled = "\"disabled\"";
            public const string hdi_stat = "\"hdi-stat\"";
            public const string capacity = "\"capacity\"";
            public const string br_code = "\"br-code\"";
            public const string account = "\"account\"";
        }
    }
}
