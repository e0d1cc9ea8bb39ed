/*
 * Models a row of PUB.wrkmv352: a decimal acc; int site, bldg, nr-site, nr-bldg, yr and pg; text
 * comments; two DateTime fields, val-date and bc-date; and an int bc-val. Besides bc-date and
 * bc-val, it shares the columns and types of PUB.wrkmun052, except that val-date replaces int-date
 * and there is no company.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Revaluation Workfile. (Revaluation Of Property Temp File (Used Every 7 ye)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmv352", "inc", Description = "Revaluation Workfile. (Revaluation Of Property Temp File (Used Every 7 ye)")]
    internal class Wrkmv352
    {
        /// <summary>Field: acc</summary>
        public decimal acc                       { get; set; }

        /// <summary>Field: bldg</summary>
        public int bldg                          { get; set; }

        /// <summary>Field: comments</summary>
        public string comments                   { get; set; } = string.Empty;

        /// <summary>Field: val-date</summary>
        public DateTime val_date                 { get; set; } = DateTime.MinValue;

        /// <summary>Field: nr-bldg</summary>
        public int nr_bldg                       { get; set; }

        /// <summary>Field: nr-site</summary>
        public int nr_site                       { get; set; }

        /// <summary>Field: pg</summary>
        public int pg                            { get; set; }

        /// <summary>Field: site</summary>
        public int site                          { get; set; }

        /// <summary>Field: yr</summary>
        public int yr                            { get; set; }

        /// <summary>Field: bc-date</summary>
        public DateTime bc_date                  { get; set; } = DateTime.MinValue;

        /// <summary>Field: bc-val</summary>
        public int bc_val                        { get; set; }

        /// <summary>
        /// Quoted column names; val-date, nr-site and the other hyphenated names rely on the quotes
        /// to stay single identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string bldg = "\"bldg\"";
            public const string comments = "\"comments\"";
            /// <summary>
            /// Both val-date and bc-date start at DateTime.MinValue, the default set on their
            /// properties, because a non-nullable DateTime cannot be null.
            /// </summary>
            public const string val_date = "\"val-date\"";
            public const string nr_bldg = "\"nr-bldg\"";
            public const string nr_site = "\"nr-site\"";
            public const string pg = "\"pg\"";
            public const string site = "\"site\"";
            public const string yr = "\"yr\"";
            public const string bc_date = "\"bc-date\"";
            /// <summary>
            /// bc-val is an int column, whereas acc in the same row is a decimal.
            /// </summary>
            public const string bc_val = "\"bc-val\"";
        }
    }
}
