/*
 * Models a row of PUB.wrkmun070. It has int dept, dt, recon-seq, zone, type and company, text
 * desc-eng and ew, and five decimal amounts: basic, consum, extra, vat-amt and amt. Its amount,
 * dept, zone, type, company and ew columns have the same names and types as those of
 * PUB.wrkzon070, which lacks only dt, recon-seq and desc-eng.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Monthly Transaction Listing Workfile. (Temporary Data File For mun070.p)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkmun070", "inc", Description = "Monthly Transaction Listing Workfile. (Temporary Data File For mun070.p)")]
    internal class Wrkmun070
    {
        /// <summary>Field: dept</summary>
        public int dept                          { get; set; }

        /// <summary>Field: dt</summary>
        public int dt                            { get; set; }

        /// <summary>Field: recon-seq</summary>
        public int recon_seq                     { get; set; }

        /// <summary>Field: desc-eng</summary>
        public string desc_eng                   { get; set; } = string.Empty;

        /// <summary>Field: basic</summary>
        public decimal basic                     { get; set; }

        /// <summary>Field: consum</summary>
        public decimal consum                    { get; set; }

        /// <summary>Field: extra</summary>
        public decimal extra                     { get; set; }

        /// <summary>Field: vat-amt</summary>
        public decimal vat_amt                   { get; set; }

        /// <summary>Field: amt</summary>
        public decimal amt                       { get; set; }

        /// <summary>Field: zone</summary>
        public int zone                          { get; set; }

        /// <summary>Field: ew</summary>
        public string ew                         { get; set; } = string.Empty;

        /// <summary>Field: type</summary>
        public int type                          { get; set; }

        /// <summary>Field: company</summary>
        public int company                       { get; set; }

        /// <summary>
        /// Names are quoted so vat-amt, recon-seq and desc-eng stay whole identifiers.
        /// </summary>
        internal static class Columns
        {
            public const string dept = "\"dept\"";
            public const string dt = "\"dt\"";
            public const string recon_seq = "\"recon-seq\"";
            public const string desc_eng = "\"desc-eng\"";
            /// <summary>
            /// basic here is a single decimal column, unlike the semicolon-separated text basic in
            /// PUB.wrkmun050 and the bool basic in PUB.wrkmun099, so the shared name says nothing
            /// about type.
            /// </summary>
            public const string basic = "\"basic\"";
            public const string consum = "\"consum\"";
            public const string extra = "\"extra\"";
            public const string vat_amt = "\"vat-amt\"";
            public const string amt = "\"amt\"";
            public const string zone = "\"zone\"";
            public const string ew = "\"ew\"";
            /// <summary>
            /// Quoting keeps type an identifier even in SQL dialects where the same word is a
            /// keyword.
            /// </summary>
            public const string type = "\"type\"";
            public const string company = "\"company\"";
        }
    }
}
