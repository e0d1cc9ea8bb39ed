/*
 * Maps one PUB.munaddr row: an account and company, a name and address lines, and identity and
 * contact fields. All strings start empty, so none is null on a fresh instance. The Columns
 * constants give the quoted column names, such as reg-no for reg_no.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// Debtors Extended Address File. (Alternative Address File) [Entities.Inc]
    /// </summary>
    [TableMetadata("PUB.munaddr", "inc", Description = "Debtors Extended Address File. (Alternative Address File)")]
    internal class Munaddr
    {
        internal static class Columns
        {
            public const string acc = "\"acc\"";
            public const string name = "\"name\"";
            public const string addr1 = "\"addr1\"";
            public const string addr2 = "\"addr2\"";
            public const string addr3 = "\"addr3\"";
            public const string pcode = "\"pcode\"";
            public const string company = "\"company\"";
            public const string code = "\"code\"";
            public const string idno = "\"idno\"";
            public const string reg_no = "\"reg-no\"";
            public const string email = "\"email\"";
            public const string cell = "\"cell\"";
        }
        /// <summary>
        /// acc is decimal here, the same type as the acc fields in the other records.
        /// </summary>
        public decimal acc { get; set; }
        public string name { get; set; } = String.Empty;
        public string addr1 { get; set; } = String.Empty;
        public string addr2 { get; set; } = String.Empty;
        public string addr3 { get; set; } = String.Empty;
        public string pcode { get; set; } = String.Empty;
        public int    company { get; set; }
        public string code { get; set; } = String.Empty;
        /// <summary>
        /// idno, reg_no, email and cell are free text with no format check in this class, so they
        /// hold whatever was stored.
        /// </summary>
        public string idno { get; set; } = String.Empty;
        public string reg_no { get; set; } = String.Empty;
        public string email { get; set; } = String.Empty;
        public string cell { get; set; } = String.Empty;
    }
}
