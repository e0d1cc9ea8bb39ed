/*
 * Models a row of PUB.wrkmun052 in the inc group: a decimal acc; int site, bldg, nr-site, nr-bldg,
 * yr, pg and company; a DateTime int-date; and text comments. int-date is a non-nullable DateTime
 * that starts at DateTime.MinValue, so an instance whose date was never assigned reports MinValue
 * rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Interim Capture Workfile
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmun052", "inc", Description = "Interim Capture Workfile")]
    internal class Wrkmun052
    {
        /// <summary>Field: acc</summary>
        public decimal acc                       { get; set; }

        /// <summary>Field: site</summary>
        public int site                          { get; set; }

        /// <summary>Field: bldg</summary>
        public int bldg                          { get; set; }

        /// <summary>Field: nr-site</summary>
        public int nr_site                       { get; set; }

        /// <summary>Field: nr-bldg</summary>
        public int nr_bldg                       { get; set; }

        /// <summary>Field: yr</summary>
        public int yr                            { get; set; }

        /// <summary>Field: pg</summary>
        public int pg                            { get; set; }

        /// <summary>Field: company</summary>
        public int company                       { get; set; }

        /// <summary>Field: int-date</summary>
        public DateTime int_date                 { get; set; } = DateTime.MinValue;

        /// <summary>Field: comments</summary>
        public string comments                   { get; set; } = string.Empty;

        /// <summary>
        /// Constants list int_date first and acc second, which differs from the property order, so
        /// each must be matched by name, not position.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// Quoted because of the hyphen; int-date is the only date column in this table.
            /// </summary>
            public const string int_date = "\"int-date\"";
            public const string acc = "\"acc\"";
            public const string comments = "\"comments\"";
            public const string site = "\"site\"";
            public const string bldg = "\"bldg\"";
            public const string nr_site = "\"nr-site\"";
            public const string nr_bldg = "\"nr-bldg\"";
            public const string yr = "\"yr\"";
            public const string pg = "\"pg\"";
            public const string company = "\"company\"";
        }
    }
}
