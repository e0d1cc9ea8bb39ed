namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    /// <summary>
    /// IDP Project. (IDP Project File)
    /// </summary>
    [TableMetadata("PUB.idppro", "exd", Description = "IDP Project File")]
    internal class Idppro
    {
        /// <summary>
        /// Cost Centre Company
        /// </summary>
        public int company { get; set; }

        /// <summary>
        /// Strategy Number
        /// </summary>
        public int idp_strategy { get; set; }

        /// <summary>
        /// Activity Number
        /// </summary>
        public int idp_activity { get; set; }

        /// <summary>
        /// Number project
        /// </summary>
        public string nproject { get; set; } = string.Empty;

        /// <summary>
        /// Number region
        /// </summary>
        public string region { get; set; } = string.Empty;

        /// <summary>
        /// Costing Code
        /// </summary>
        public string ncosting { get; set; } = string.Empty;

        /// <summary>
        /// Fund Number
        /// </summary>
        public string fund { get; set; } = string.Empty;

        /// <summary>
        /// Function number
        /// </summary>
        public string function { get; set; } = string.Empty;

        /// <summary>
        /// Function
        /// </summary>
        public string nfunction { get; set; } = string.Empty;

        /// <summary>
        /// Item number
        /// </summary>
        public string nitem { get; set; } = string.Empty;

        /// <summary>
        /// Costing year
        /// </summary>
        public int bal_year { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string description { get; set; } = string.Empty;

        /// <summary>
        /// GPS information
        /// </summary>
        public string idp_gps { get; set; } = string.Empty;

        /// <summary>
        /// Project number
        /// </summary>
        public int idp_project { get; set; }

        /// <summary>
        /// Provincial KPA
        /// </summary>
        public string idp_provin { get; set; } = string.Empty;

        /// <summary>
        /// National KPA
        /// </summary>
        public string idp_nat { get; set; } = string.Empty;

        /// <summary>
        /// Municipal KPA
        /// </summary>
        public string idp_mun { get; set; } = string.Empty;

        /// <summary>
        /// Acct No Ce
        /// </summary>
        public decimal acct_no_ce { get; set; }

        /// <summary>
        /// Acct No Oe
        /// </summary>
        public decimal acct_no_oe { get; set; }

        /// <summary>
        /// Acct No In
        /// </summary>
        public decimal acct_no_in { get; set; }

        /// <summary>
        /// Acct No Ce Zz
        /// </summary>
        public decimal acct_no_ce_zz { get; set; }

        /// <summary>
        /// Acct No Oe Zz
        /// </summary>
        public decimal acct_no_oe_zz { get; set; }

        /// <summary>
        /// Acct No In Zz
        /// </summary>
        public decimal acct_no_in_zz { get; set; }

        /// <summary>
        /// Idp Procode
        /// </summary>
        public int idp_procode { get; set; }

        /// <summary>
        /// Objective
        /// </summary>
        public int idp_objective { get; set; }

        /// <summary>
        /// Quoted column names for SQL. Their order differs from the property order, so match
        /// entries by name, for example acct_no_ce_zz maps to "acct-no-ce-zz". Add a column here
        /// whenever a property is added.
        /// </summary>
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string idp_strategy = "\"idp-strategy\"";
            public const string idp_activity = "\"idp-activity\"";
            public const string acct_no_ce = "\"acct-no-ce\"";
            public const string acct_no_oe = "\"acct-no-oe\"";
            public const string acct_no_in = "\"acct-no-in\"";
            public const string acct_no_ce_zz = "\"acct-no-ce-zz\"";
            public const string acct_no_oe_zz = "\"acct-no-oe-zz\"";
            public const string acct_no_in_zz = "\"acct-no-in-zz\"";
            public const string nproject = "\"nproject\"";
            public const string region = "\"region\"";
            public const string ncosting = "\"ncosting\"";
            public const string fund = "\"fund\"";
            public const string function = "\"function\"";
            public const string nfunction = "\"nfunction\"";
            public const string nitem = "\"nitem\"";
            public const string bal_year = "\"bal-year\"";
            public const string description = "\"description\"";
            public const string idp_procode = "\"idp-procode\"";
            public const string idp_objective = "\"idp-objective\"";
            public const string idp_gps = "\"idp-gps\"";
            public const string idp_project = "\"idp-project\"";
            public const string idp_provin = "\"idp-provin\"";
            public const string idp_nat = "\"idp-nat\"";
            public const string idp_mun = "\"idp-mun\"";
        }


    }
}
