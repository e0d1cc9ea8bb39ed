#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Order Types. (Order Descriptions File)
    /// </summary>
    [TableMetadata("PUB.cmmord", "exd",Description="Order Types. (Order Descriptions File)")]
    internal class Cmmord
    {
        /// <summary>
        ///     Order code. (Order Type)
        /// </summary>
        public string ord_type { get; set; } = string.Empty;

        /// <summary>
        ///     Order number. (Order Number)
        /// </summary>
        public int order_no { get; set; }

        /// <summary>
        ///     Order type description. (Description)
        /// </summary>
        public string descr { get; set; } = string.Empty;

        /// <summary>
        ///     Is this a recurring account. (Recurrent)
        /// </summary>
        public bool recur { get; set; }

        /// <summary>
        ///     Vote number. (Vote Number)
        /// </summary>
        public string vote_no { get; set; } = string.Empty;

        /// <summary>
        ///     sub vote number. (Sub Vote Number)
        /// </summary>
        public string sub_vote_no { get; set; } = string.Empty;

        /// <summary>
        ///     Scheme code. (Scheme Code)
        /// </summary>
        public string scheme { get; set; } = string.Empty;

        /// <summary>
        ///     Minimum amount for order SCM evenly 1 quotation calling. (SCM Minimum Amount)
        /// </summary>
        public decimal scm_min { get; set; }

        /// <summary>
        ///     Maximum amount of the order for SCM 2 quotes but to be overriten by Finance Item Type codes that might have a lesser class on quotations. (SCM Maximum Amount)
        /// </summary>
        public decimal scm_max { get; set; }

        /// <summary>
        ///     Number of quotes to be requested per requisition. (Number of Quotes Requested)
        /// </summary>
        public int scm_quotes { get; set; }

        /// <summary>
        ///     Used by Administration for finance type codes fro application programs to call. (Order Types)
        /// </summary>
        public string types { get; set; } = string.Empty;

        /// <summary>
        ///     Not used anymore. (Requisition Rule)
        /// </summary>
        public string req_rule { get; set; } = string.Empty;

        /// <summary>
        ///     histrorical validations on general ledger values. wip. (Type Rule)
        /// </summary>
        public string type_rule { get; set; } = string.Empty;

        /// <summary>
        /// Quoted column names for the order types table.
        /// </summary>
        internal static class Columns
        {
            public const string ord_type = @"""ord-type""";
            public const string order_no = @"""order-no""";
            public const string descr = @"""descr""";
            public const string recur = @"""recur""";
            public const string vote_no = @"""vote-no""";
            public const string sub_vote_no = @"""sub-vote-no""";
            public const string scheme = @"""scheme""";
            /// <summary>
            /// scm_min and scm_max map to decimal properties, and scm_quotes maps to an int.
            /// </summary>
            public const string scm_min = @"""scm-min""";
            public const string scm_max = @"""scm-max""";
            public const string scm_quotes = @"""scm-quotes""";
            public const string types = @"""types""";
            public const string req_rule = @"""req-rule""";
            public const string type_rule = @"""type-rule""";
        }
    }
}
