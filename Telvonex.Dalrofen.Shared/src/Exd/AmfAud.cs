#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Masterfile Audit File. (Added 26 08 2003)
    /// </summary>
    [TableMetadata("PUB.amfaud", "exd",Description="Masterfile Audit File. (Added by Sam 26 08 2003)")]
    internal class Amfaud
    {
        /// <summary>
        ///     Branch number. (Branch code e.g. 1: Head Office)
        /// </summary>
        public int br_code { get; set; }

        /// <summary>
        ///     Account number on this range i.e. e.g. 1xxx Head office, vendors. (Supplier account number)
        /// </summary>
        public int account { get; set; }

        /// <summary>
        ///     Sort name. (Sort key in alphabetical order.)
        /// </summary>
        public string sort_name { get; set; } = string.Empty;

        /// <summary>
        ///     obsolete field not used anymore updated in amf by amfupe  business logic module. (CDV is a changed colunm date and captured by)
        /// </summary>
        public string cdv { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier Account Name. (Supplier Name)
        /// </summary>
        public string name { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier addrs1. (Supplier Addres Line1)
        /// </summary>
        public string addr1 { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier addrs2. (Supplier Addres Line2)
        /// </summary>
        public string addr2 { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier addrs3. (Supplier Addres Line3)
        /// </summary>
        public string addr3 { get; set; } = string.Empty;

        /// <summary>
        ///     Post Coder of Supplier. (Postcode)
        /// </summary>
        public string postcode { get; set; } = string.Empty;

        /// <summary>
        ///     Discoundted percentage a supplier offer for early payments. (Discount Percentage)
        /// </summary>
        public decimal disc_perc { get; set; }

        /// <summary>
        ///     Date when last paymwent was made. (Date Last paid on cashbook)
        /// </summary>
        public DateTime date_lst_pay { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Year to date purchases. (Year to Date Purchases)
        /// </summary>
        public decimal ytd_pur { get; set; }

        /// <summary>
        ///     Year to date discounts. (Disount Year to Date)
        /// </summary>
        public decimal ytd_disc { get; set; }

        /// <summary>
        ///     Agreed payment period between the supplier and the municipality. (Payment Term)
        /// </summary>
        public int terms { get; set; }

        /// <summary>
        ///     Payment method such as Cheque or ACB. (Payment Method)
        /// </summary>
        public string pay_type { get; set; } = string.Empty;

        /// <summary>
        ///     Currenty Balance for this supplier. (Current Balance)
        /// </summary>
        public decimal bal { get; set; }

        /// <summary>
        ///     supllier specific information. (Supplier Information)
        /// </summary>
        public string supp_info { get; set; } = string.Empty;

        /// <summary>
        ///     contanct Information. (Contact Person)
        /// </summary>
        public string contact { get; set; } = string.Empty;

        /// <summary>
        ///     Phone number of supplier. (Phone Number)
        /// </summary>
        public string phone { get; set; } = string.Empty;

        /// <summary>
        ///     Physical address of supplier, this is the same as postial address all the time. (Physical Address)
        /// </summary>
        public string phys_addr { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier account number. (Supplier Account)
        /// </summary>
        public string supp_acct { get; set; } = string.Empty;

        /// <summary>
        ///     This field is not used anymore. not validated. (Language)
        /// </summary>
        public string lang { get; set; } = string.Empty;

        /// <summary>
        ///     Fax number. (Fax Number)
        /// </summary>
        public string fax { get; set; } = string.Empty;

        /// <summary>
        ///     Supplier indication flag as VAT related. (Vat Register indicator)
        /// </summary>
        public bool vat_reg { get; set; }

        /// <summary>
        ///     Company number. (Company Number)
        /// </summary>
        public int company { get; set; }

        /// <summary>
        ///     Supplier bank account details but not validated. (Bank account Number)
        /// </summary>
        public string bank_branch { get; set; } = string.Empty;

        /// <summary>
        ///     Account Type. (Account Type)
        /// </summary>
        public int acc_type { get; set; }

        /// <summary>
        ///     Row type. (Row Type)
        /// </summary>
        public string row { get; set; } = string.Empty;

        /// <summary>
        ///     Date changed. (Row Date Changed)
        /// </summary>
        public DateTime date_changed { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     Snapshot Type. (Snapshot Type)
        /// </summary>
        public string snapshot_type { get; set; } = string.Empty;

        /// <summary>
        ///     Time changed. (Row Time Changed)
        /// </summary>
        public string time_changed { get; set; } = string.Empty;

        /// <summary>
        ///     Changed by. (Changed By)
        /// </summary>
        public string changed_by { get; set; } = string.Empty;

        /// <summary>
        ///     Changer name. (Changer Name)
        /// </summary>
        public string changer_name { get; set; } = string.Empty;

        /// <summary>
        ///     Bank account number. (Supplier Bank Account)
        /// </summary>
        public string bank_acc { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names for the audit snapshot table. Every property in the class has
        /// exactly one entry here.
        /// </summary>
        internal static class Columns
        {
            /// <summary>
            /// Properties use underscores and columns use hyphens, e.g. br_code to "br-code".
            /// Select statements need aliases so Dapper can match the names.
            /// </summary>
            public const string br_code = @"""br-code""";
            public const string account = @"""account""";
            public const string sort_name = @"""sort-name""";
            public const string cdv = @"""cdv""";
            public const string name = @"""name""";
            public const string addr1 = @"""addr1""";
            public const string addr2 = @"""addr2""";
            public const string addr3 = @"""addr3""";
            public const string postcode = @"""postcode""";
            public const string disc_perc = @"""disc-perc""";
            public const string date_lst_pay = @"""date-lst-pay""";
            public const string ytd_pur = @"""ytd-pur""";
            public const string ytd_disc = @"""ytd-disc""";
            public const string terms = @"""terms""";
            public const string pay_type = @"""pay-type""";
            public const string bal = @"""bal""";
            public const string supp_info = @"""supp-info""";
            public const string contact = @"""contact""";
            public const string phone = @"""phone""";
            public const string phys_addr = @"""phys-addr""";
            public const string supp_acct = @"""supp-acct""";
            public const string lang = @"""lang""";
            public const string fax = @"""fax""";
            public const string vat_reg = @"""vat-reg""";
            public const string company = @"""company""";
            public const string bank_branch = @"""bank-branch""";
            public const string acc_type = @"""acc-type""";
            /// <summary>
            /// row is quoted because it can clash with an SQL keyword. All names here are quoted
            /// the same way.
            /// </summary>
            public const string row = @"""row""";
            public const string date_changed = @"""date-changed""";
            public const string snapshot_type = @"""snapshot-type""";
            /// <summary>
            /// time_changed is kept as text beside the DateTime date_changed, so date and time are
            /// held in separate columns.
            /// </summary>
            public const string time_changed = @"""time-changed""";
            public const string changed_by = @"""changed-by""";
            public const string changer_name = @"""changer-name""";
            public const string bank_acc = @"""bank-acc""";
        }
    }
}
