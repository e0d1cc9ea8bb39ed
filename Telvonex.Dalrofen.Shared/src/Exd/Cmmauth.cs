#nullable enable
using System;
using System.ComponentModel;
using Telvonex.Dalrofen.Dba.Schema;
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    ///     Order Authorization File. (Orders Authorisation)
    /// </summary>
    [TableMetadata("PUB.cmmauth", "exd",Description="Order Authorization File. (Orders Authorisation)")]
    internal class Cmmauth
    {
        /// <summary>
        ///     Order type. (Order Type)
        /// </summary>
        public string ord_type { get; set; } = string.Empty;

        /// <summary>
        ///     Not Used. (Sequence Number)
        /// </summary>
        public int auth_seq { get; set; }

        /// <summary>
        ///     Purchase Order Number. (Order Number)
        /// </summary>
        public int order_no { get; set; }

        /// <summary>
        ///     default 1 for 1 level authrisation. (Authorisation Code)
        /// </summary>
        public string auth_code { get; set; } = string.Empty;

        /// <summary>
        ///     Not used anymore no longer silukus system std S2k. (Authroisation  Date)
        /// </summary>
        public DateTime auth_date { get; set; } = DateTime.MinValue;

        /// <summary>
        ///     when authrosation is needed the application audit the time upon auth check. (Authroisation  Time)
        /// </summary>
        public int auth_time { get; set; }

        /// <summary>
        ///     Text Message bewteen levels of authority. (Authorisation Message)
        /// </summary>
        public string auth_message { get; set; } = string.Empty;

        /// <summary>
        ///     A for Approved. (Authorisation status)
        /// </summary>
        public string auth_status { get; set; } = string.Empty;

        /// <summary>
        ///     Management hierachy level. 1 for thelowest and moves up if >1. (Authorisation Level)
        /// </summary>
        public int auth_level { get; set; }

        /// <summary>
        /// Quoted column names for the order authorisation table. auth_seq is listed first, unlike
        /// in the property order.
        /// </summary>
        internal static class Columns
        {
            public const string auth_seq = @"""auth-seq""";
            public const string ord_type = @"""ord-type""";
            public const string order_no = @"""order-no""";
            public const string auth_code = @"""auth-code""";
            public const string auth_date = @"""auth-date""";
            /// <summary>
            /// auth_time maps to an int property, not a time type, so the value stored there must
            /// be numeric.
            /// </summary>
            public const string auth_time = @"""auth-time""";
            public const string auth_message = @"""auth-message""";
            public const string auth_status = @"""auth-status""";
            public const string auth_level = @"""auth-level""";
        }
    }
}
