/*
 * Models a row of PUB.wrkmun099: decimal from-acc and to-acc values, a DateTime aud-date, a bool
 * basic, an int company, decimal erf-id, unit-id, serv-id and new-acc, and a text del-flag.
 * aud-date defaults to DateTime.MinValue and del-flag to an empty string, so an unassigned
 * instance holds those values rather than null; basic starts false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Final Accounts Workfile. (Audit File For Final Accounts)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmun099", "inc", Description = "Final Accounts Workfile. (Audit File For Final Accounts)")]
    internal class Wrkmun099
    {
        /// <summary>Field: from-acc</summary>
        public decimal from_acc                  { get; set; }

        /// <summary>Field: to-acc</summary>
        public decimal to_acc                    { get; set; }

        /// <summary>Field: aud-date</summary>
        public DateTime aud_date                 { get; set; } = DateTime.MinValue;

        /// <summary>Field: basic</summary>
        public bool basic                        { get; set; }

        /// <summary>Field: company</summary>
        public int company                       { get; set; }

        /// <summary>Field: erf-id</summary>
        public decimal erf_id                    { get; set; }

        /// <summary>Field: unit-id</summary>
        public decimal unit_id                   { get; set; }

        /// <summary>Field: serv-id</summary>
        public decimal serv_id                   { get; set; }

        /// <summary>Field: new-acc</summary>
        public decimal new_acc                   { get; set; }

        /// <summary>Field: del-flag</summary>
        public string del_flag                   { get; set; } = string.Empty;

        /// <summary>
        /// Each constant is the column name in double quotes, so hyphenated names such as from-acc
        /// and del-flag stay single identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string from_acc = "\"from-acc\"";
            public const string to_acc = "\"to-acc\"";
            public const string aud_date = "\"aud-date\"";
            /// <summary>
            /// basic is a bool column here, while the same name is a decimal in PUB.wrkmun070.
            /// </summary>
            public const string basic = "\"basic\"";
            public const string company = "\"company\"";
            /// <summary>
            /// erf-id, unit-id and serv-id are decimals, with the same names and type as the last
            /// three columns of PUB.wrkmun095.
            /// </summary>
            public const string erf_id = "\"erf-id\"";
            public const string unit_id = "\"unit-id\"";
            public const string serv_id = "\"serv-id\"";
            public const string new_acc = "\"new-acc\"";
            public const string del_flag = "\"del-flag\"";
        }
    }
}
