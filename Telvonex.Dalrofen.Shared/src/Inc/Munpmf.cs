/*
 * Maps one row of PUB.munpmf, a person record, to properties: company, a text key and an integer
 * key_int, three address lines, ID number, name, postal code, phone and fax numbers, title,
 * initials and an internet_password column. The nested Columns class holds the double-quoted
 * database name for each of the sixteen properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    [TableMetadata("PUB.munpmf", "inc", Description = "Debtors Person Masterfile. (Person Master File)")]
    internal class Munpmf
    {
        public int company { get; set; }

        /// <summary>
        /// key and key_int are separate columns, and this class does not keep one in step with the
        /// other.
        /// </summary>
        public string key { get; set; } = string.Empty;

        public int key_int { get; set; }

        public string addr1 { get; set; } = string.Empty;

        public string addr2 { get; set; } = string.Empty;

        public string addr3 { get; set; } = string.Empty;

        public string idno { get; set; } = string.Empty;

        public string name { get; set; } = string.Empty;

        public string postcd { get; set; } = string.Empty;

        /// <summary>
        /// Phone, fax and postal code are strings, so leading zeros and spacing are kept as stored.
        /// </summary>
        public string homeph { get; set; } = string.Empty;

        public string titl { get; set; } = string.Empty;

        public string initl { get; set; } = string.Empty;

        public string busph { get; set; } = string.Empty;

        public string fax { get; set; } = string.Empty;

        public string cell { get; set; } = string.Empty;

        public string internet_password { get; set; } = string.Empty;

        /// <summary>
        /// Lists the properties in a different order, with company, cell and key_int near the end.
        /// </summary>
        internal static class Columns
        {
            public const string key = "\"key\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string idno = "\"idno\"";
            public const string name = "\"name\"";
            public const string postcd = "\"postcd\"";
            public const string homeph = "\"homeph\"";
            public const string titl = "\"titl\"";
            public const string initl = "\"initl\"";
            public const string busph = "\"busph\"";
            public const string fax = "\"fax\"";
            public const string company = "\"company\"";
            public const string cell = "\"cell\"";
            public const string key_int = "\"key-int\"";
            public const string internet_password = "\"internet-password\"";
        }
    }
}
