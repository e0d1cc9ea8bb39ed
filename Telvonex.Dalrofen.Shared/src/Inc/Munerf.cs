/*
 * Holds one row of PUB.munerf, which its attribute describes as the debtors erf, or property,
 * masterfile. It is the widest table in this set, with one settable property for each column. The
 * nested Columns class gives the quoted, hyphenated database names. Strings start empty, numbers
 * start at zero, bools start false and the two dates start at DateTime.MinValue, so an unfilled
 * instance holds no nulls.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munerf", "inc", Description = "Debtors Erf Masterfile. (Property File)")]
    internal class Munerf
    {

        /// <summary>
        /// area and seq_no are both ints and are the first two properties, ahead of acc.
        /// </summary>
        public int area { get; set; } = 0;
        public int seq_no { get; set; } = 0;
        /// <summary>
        /// acc is decimal, like the acc column of the other tables here, but its constant in
        /// Columns sits after size instead of in this position.
        /// </summary>
        public decimal acc { get; set; } = 0m;
        public string erf_desc { get; set; } = string.Empty;
        public string @ref { get; set; } = string.Empty;
        public string st_name { get; set; } = string.Empty;
        public string st_no { get; set; } = string.Empty;
        /// <summary>
        /// size and bldg_size are both stored as strings, so numeric work on them needs parsing
        /// first.
        /// </summary>
        public string size { get; set; } = string.Empty;
        public int bldg { get; set; } = 0;
        public int site { get; set; } = 0;
        public int usage { get; set; } = 0;
        public int water_zone { get; set; } = 0;
        public int zone { get; set; } = 0;
        public int nr_site { get; set; } = 0;
        public int nr_bldg { get; set; } = 0;
        public string bc { get; set; } = string.Empty;
        public int tarif { get; set; } = 0;
        public int elec_zone { get; set; } = 0;
        /// <summary>
        /// old_erf_no, erf_id and erf_no are all decimal, a different type from the int area and
        /// seq_no columns.
        /// </summary>
        public decimal old_erf_no { get; set; } = 0m;
        public string block { get; set; } = string.Empty;
        public int company { get; set; } = 0;
        public int aug_meter_size { get; set; } = 0;
        public decimal aug_charge { get; set; } = 0m;
        public decimal aug_receipted { get; set; } = 0m;
        /// <summary>
        /// aug_receipt_no is an int and aug_receipt_date a DateTime, whereas PUB.mundog stores its
        /// receipt number as a string.
        /// </summary>
        public int aug_receipt_no { get; set; } = 0;
        public DateTime aug_receipt_date { get; set; } = DateTime.MinValue;
        public string cy_code { get; set; } = string.Empty;
        public string elec_type { get; set; } = string.Empty;
        public int elec_amps { get; set; } = 0;
        public int elec_kva { get; set; } = 0;
        public string water_type { get; set; } = string.Empty;
        public string sewer_type { get; set; } = string.Empty;
        /// <summary>
        /// refuse and vacant are bools that default to false. A row read without these columns set
        /// will report false, not unknown.
        /// </summary>
        public bool refuse { get; set; } = false;
        public int dept { get; set; } = 0;
        public int suburb { get; set; } = 0;
        public string ward { get; set; } = string.Empty;
        public string sub_ward { get; set; } = string.Empty;
        public string full_erf { get; set; } = string.Empty;
        public string sg_code { get; set; } = string.Empty;
        public string sect_title_sch { get; set; } = string.Empty;
        public bool vacant { get; set; } = false;
        /// <summary>
        /// latitude and longitude are strings, so they must be parsed before any numeric or
        /// geographic use.
        /// </summary>
        public string latitude { get; set; } = string.Empty;
        public string longitude { get; set; } = string.Empty;
        public string bldg_size { get; set; } = string.Empty;
        public decimal erf_id { get; set; } = 0m;
        public decimal erf_no { get; set; } = 0m;
        /// <summary>
        /// creation_date defaults to DateTime.MinValue, so a row whose date was never set can be
        /// recognised by that value.
        /// </summary>
        public DateTime creation_date { get; set; } = DateTime.MinValue;
        public string lg_code { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string area = "\"area\"";
            public const string seq_no = "\"seq-no\"";
            public const string erf_desc = "\"erf-desc\"";
            public const string @ref = "\"ref\"";
            public const string st_name = "\"st-name\"";
            public const string st_no = "\"st-no\"";
            public const string size = "\"size\"";
            /// <summary>
            /// The Columns order differs from the property order here, so columns must be matched
            /// by name, never by index.
            /// </summary>
            public const string acc = "\"acc\"";
            public const string bldg = "\"bldg\"";
            public const string site = "\"site\"";
            public const string usage = "\"usage\"";
            public const string water_zone = "\"water-zone\"";
            public const string zone = "\"zone\"";
            public const string nr_site = "\"nr-site\"";
            public const string nr_bldg = "\"nr-bldg\"";
            public const string bc = "\"bc\"";
            public const string tarif = "\"tarif\"";
            public const string elec_zone = "\"elec-zone\"";
            public const string old_erf_no = "\"old-erf-no\"";
            public const string block = "\"block\"";
            public const string company = "\"company\"";
            public const string aug_meter_size = "\"aug-meter-size\"";
            public const string aug_charge = "\"aug-charge\"";
            public const string aug_receipted = "\"aug-receipted\"";
            public const string aug_receipt_no = "\"aug-receipt-no\"";
            public const string aug_receipt_date = "\"aug-receipt-date\"";
            public const string cy_code = "\"cy-code\"";
            public const string elec_type = "\"elec-type\"";
            public const string elec_amps = "\"elec-amps\"";
            public const string elec_kva = "\"elec-kva\"";
            public const string water_type = "\"water-type\"";
            public const string sewer_type = "\"sewer-type\"";
            public const string refuse = "\"refuse\"";
            public const string dept = "\"dept\"";
            public const string suburb = "\"suburb\"";
            public const string ward = "\"ward\"";
            public const string sub_ward = "\"sub-ward\"";
            public const string full_erf = "\"full-erf\"";
            public const string sg_code = "\"sg-code\"";
            public const string sect_title_sch = "\"sect-title-sch\"";
            public const string vacant = "\"vacant\"";
            public const string latitude = "\"latitude\"";
            public const string longitude = "\"longitude\"";
            public const string bldg_size = "\"bldg-size\"";
            public const string erf_id = "\"erf-id\"";
            public const string erf_no = "\"erf-no\"";
            public const string creation_date = "\"creation-date\"";
            public const string lg_code = "\"lg-code\"";
        }
    }
}
