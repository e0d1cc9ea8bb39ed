/*
 * Models a row of PUB.wrkzon070: decimal amt, basic, consum, extra and vat-amt, int dept, zone,
 * type and company, and a text ew. Every column it has also appears, with the same type, in
 * PUB.wrkmun070, which adds dt, recon-seq and desc-eng. Numbers start at zero and ew at an empty
 * string.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    ///     Monthly Transaction Listing Workfile per zone. (Zone Totals Created By mun070.p)
    /// </summary>
    [Metadata.TableMetadata("PUB.wrkzon070", "inc", Description = "Monthly Transaction Listing Workfile per zone. (Zone Totals Created By mun070.p)")]
    internal class Wrkzon070
    {
        /// <summary>Field: amt</summary>
        public decimal amt                       { get; set; }

        /// <summary>Field: basic</summary>
        public decimal basic                     { get; set; }

        /// <summary>Field: consum</summary>
        public decimal consum                    { get; set; }

        /// <summary>Field: dept</summary>
        public int dept                          { get; set; }

        /// <summary>Field: extra</summary>
        public decimal extra                     { get; set; }

        /// <summary>Field: ew</summary>
        public string ew                         { get; set; } = string.Empty;

        /// <summary>Field: vat-amt</summary>
        public decimal vat_amt                   { get; set; }

        /// <summary>Field: zone</summary>
        public int zone                          { get; set; }

        /// <summary>Field: type</summary>
        public int type                          { get; set; }

        /// <summary>Field: company</summary>
        public int company                       { get; set; }

        /// <summary>
        /// Constants follow the property order, starting with amt, and each holds the quoted column
        /// name so that vat-amt is not parsed as a subtraction.
        /// </summary>
        internal static class Columns
        {
            public const string amt = "\"amt\"";
            public const string basic = "\"basic\"";
            public const string consum = "\"consum\"";
            public const string dept = "\"dept\"";
            public const string ew = "\"ew\"";
            public const string extra = "\"extra\"";
            public const string vat_amt = "\"vat-amt\"";
            /// <summary>
            /// zone is an int here, as in PUB.wrkmun070, and the quoted constant is the same text
            /// in both classes.
            /// </summary>
            public const string zone = "\"zone\"";
            public const string type = "\"type\"";
            public const string company = "\"company\"";
        }
    }
}
