/*
 * Maps one row of PUB.munmmf, the receipting machine masterfile, to properties, with Columns
 * supplying each property's quoted database column. Most members are plain printer, bank and flag
 * settings. The only logic is dtValues, which turns the semicolon-separated dt text into integers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec // Receipting Machine Masterfile. (Consumer)
{
    [META.TableMetadata("PUB.munmmf", "rec",
        Description = "Receipting Machine Masterfile. (Consumer")]
    internal class Munmmf
    {
        #region " Columns constants generator "
        /// <summary>
        /// showBalances keeps its mixed case inside the quotes. A quoted identifier is matched
        /// exactly as written, so the capital B matters.
        /// </summary>
        internal static class Columns
        {
            public const string mcno = "\"mcno\"";
            public const string last_rec_no = "\"last-rec-no\"";
            public const string eod = "\"eod\"";
            public const string current_op = "\"current-op\"";
            public const string output_dev = "\"output-dev\"";
            public const string rec_date = "\"rec-date\"";
            public const string bank_acc_no = "\"bank-acc-no\"";
            public const string bank_name = "\"bank-name\"";
            public const string output_dev2 = "\"output-dev2\"";
            public const string rec_lines = "\"rec-lines\"";
            public const string rec_skip = "\"rec-skip\"";
            public const string enquire = "\"enquire\"";
            public const string reprint = "\"reprint\"";
            public const string print_width = "\"print-width\"";
            public const string print_chr = "\"print-chr\"";
            public const string print_type = "\"print-type\"";
            public const string priprg = "\"priprg\"";
            public const string cashdrawer = "\"cashdrawer\"";
            public const string cashcode = "\"cashcode\"";
            public const string group_no = "\"group-no\"";
            public const string bank = "\"bank\"";
            public const string code = "\"code\"";
            public const string force_date = "\"force-date\"";
            public const string force_day = "\"force-day\"";
            public const string description = "\"description\"";
            public const string showBalances = "\"showBalances\"";
            public const string dt = "\"dt\"";
            public const string type = "\"type\"";
        }
        #endregion
        #region " Fields "
        public int mcno { get; set; }
        public int last_rec_no { get; set; }
        public bool eod { get; set; }
        public string current_op { get; set; } = string.Empty;
        public string output_dev { get; set; } = string.Empty;
        /// <summary>
        /// rec_date starts at DateTime.MinValue until it is loaded or set.
        /// </summary>
        public DateTime rec_date { get; set; } = DateTime.MinValue;
        public string bank_acc_no { get; set; } = string.Empty;
        public string bank_name { get; set; } = string.Empty;
        public string output_dev2 { get; set; } = string.Empty;
        public int rec_lines { get; set; }
        public int rec_skip { get; set; }
        public bool enquire { get; set; }
        public bool reprint { get; set; }
        public bool print_width { get; set; }
        public string print_chr { get; set; } = string.Empty;
        public string print_type { get; set; } = string.Empty;
        public string priprg { get; set; } = string.Empty;
        public bool cashdrawer { get; set; }
        public string cashcode { get; set; } = string.Empty;
        public string group_no { get; set; } = string.Empty;
        public int bank { get; set; }
        public string code { get; set; } = string.Empty;
        public bool force_date { get; set; }
        public bool force_day { get; set; }
        public string description { get; set; } = string.Empty;
        public bool showBalances { get; set; }
        /// <summary>
        /// dt holds the raw text; dtValues gives the same entries as numbers.
        /// </summary>
        public string dt { get; set; } = string.Empty;
        /// <summary>
        /// This value is rebuilt from dt on every read and has no column of its own. Entries that
        /// are blank, "?" or not a valid int all become 0, so a stored 0 and a placeholder cannot
        /// be told apart. For example, "3;?;x;;7" splits into 3, ?, x and 7 (the empty slot is
        /// dropped) and yields [3, 0, 0, 7]. int.TryParse accepts surrounding spaces, so " 5" gives
        /// 5.
        /// </summary>
        public List<int> dtValues
        {
            get
            {
                // A null or empty dt gives an empty list, not [0].
                if (string.IsNullOrEmpty(dt))
                    return [];

                return [.. dt
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : (int.TryParse(s, out var val) ? val : 0))];
            }
        }
        public string type { get; set; } = string.Empty;
        #endregion
    }
}
