/*
 * Holds one row of the PUB.csdcmf table, described as the CSD contact master, as settable
 * properties with their quoted column names kept in Columns. Names are PascalCase and match the
 * columns exactly. The one exception is name, which is lowercase in both the property and its
 * column.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.csdcmf", "exd", Description = "CSD Contact Master")]
    internal class Csdcmf
    {
        public string SupplierNumber { get; set; } = string.Empty;
        public string ContactTypeCode { get; set; } = string.Empty;
        public string ContactTypeName { get; set; } = string.Empty;
        public bool IsPreferred { get; set; }
        public string name { get; set; } = string.Empty;
        public string Surname { get; set; } = string.Empty;
        /// <summary>
        /// IdentificationTypeCode and IdentificationTypeName are held as a pair of strings. The
        /// class does not pick which of SAIDNumber, ForeignIDNumber or ForeignPassportNumber
        /// applies.
        /// </summary>
        public string IdentificationTypeCode { get; set; } = string.Empty;
        public string IdentificationTypeName { get; set; } = string.Empty;
        /// <summary>
        /// Identity numbers are strings, so leading zeros are kept.
        /// </summary>
        public string SAIDNumber { get; set; } = string.Empty;
        public string ForeignIDNumber { get; set; } = string.Empty;
        public string ForeignPassportNumber { get; set; } = string.Empty;
        public string WorkPermit { get; set; } = string.Empty;
        /// <summary>
        /// The six Prefer flags are independent booleans, and any number of them, including none,
        /// can be true.
        /// </summary>
        public bool PreferCellphone { get; set; }
        public bool PreferEmail { get; set; }
        public bool PreferFax { get; set; }
        public bool PreferPostal { get; set; }
        public bool PreferSMS { get; set; }
        public bool PreferTelephone { get; set; }
        /// <summary>
        /// Contact details are stored as given, with no format check on the email or number
        /// strings.
        /// </summary>
        public string EmailAddress { get; set; } = string.Empty;
        public string CellphoneNumber { get; set; } = string.Empty;
        public string FaxNumber { get; set; } = string.Empty;
        public string TelephoneNumber { get; set; } = string.Empty;
        /// <summary>
        /// CSDUser is free text that starts empty.
        /// </summary>
        public string CSDUser { get; set; } = string.Empty;
        /// <summary>
        /// IsActive defaults to false, so a row that never sets it reads as false.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// EditDate defaults to DateTime.MinValue.
        /// </summary>
        public DateTime EditDate { get; set; } = DateTime.MinValue;

        internal static class Columns
        {
            public const string SupplierNumber = "\"SupplierNumber\"";
            public const string ContactTypeCode = "\"ContactTypeCode\"";
            public const string ContactTypeName = "\"ContactTypeName\"";
            public const string IsPreferred = "\"IsPreferred\"";
            /// <summary>
            /// The column name is lowercase, matching the name property.
            /// </summary>
            public const string name = "\"name\"";
            public const string Surname = "\"Surname\"";
            public const string IdentificationTypeCode = "\"IdentificationTypeCode\"";
            public const string IdentificationTypeName = "\"IdentificationTypeName\"";
            public const string SAIDNumber = "\"SAIDNumber\"";
            public const string ForeignIDNumber = "\"ForeignIDNumber\"";
            public const string ForeignPassportNumber = "\"ForeignPassportNumber\"";
            public const string WorkPermit = "\"WorkPermit\"";
            public const string PreferCellphone = "\"PreferCellphone\"";
            public const string PreferEmail = "\"PreferEmail\"";
            public const string PreferFax = "\"PreferFax\"";
            public const string PreferPostal = "\"PreferPostal\"";
            public const string PreferSMS = "\"PreferSMS\"";
            public const string PreferTelephone = "\"PreferTelephone\"";
            public const string EmailAddress = "\"EmailAddress\"";
            public const string CellphoneNumber = "\"CellphoneNumber\"";
            public const string FaxNumber = "\"FaxNumber\"";
            public const string TelephoneNumber = "\"TelephoneNumber\"";
            public const string CSDUser = "\"CSDUser\"";
            public const string IsActive = "\"IsActive\"";
            public const string EditDate = "\"EditDate\"";
        }
    }
}
