/*
 * Holds one warehouse row from PUB.iscwrhse: an int code, a description, two account numbers held
 * as decimals, a maximum admin value and an allocated-warehouse string. It carries data only and
 * comes with a Columns class of quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    /// <summary>
    /// Entity for PUB.iscwrhse
    /// Stock Warehouse Masterfile. (Stores Warehouse File)
    /// </summary>

    [TableMetadata("PUB.iscwrhse", "exd", Description = "Stock Warehouse Masterfile. (Stores Warehouse File)")]

    internal class Iscwrhse
    {
        /// <summary>
        /// Warehouse Number/Code
        /// </summary>

        public int code { get; set; }

        /// <summary>
        /// Warehouse Description
        /// </summary>

        public string descrip { get; set; } = string.Empty;

        /// <summary>
        /// Warehouse Gl Account Code
        /// </summary>

        public decimal gl_acc_no { get; set; }

        /// <summary>
        /// Admin Account
        /// </summary>

        public decimal admin_acc_no { get; set; }

        /// <summary>
        /// Admin Maximum Value
        /// </summary>

        public decimal max_admin { get; set; }

        /// <summary>
        /// Allocated Warehouse
        /// </summary>

        public string alloc { get; set; } = string.Empty;

        /// <summary>
        /// Quoted database names; gl_acc_no and admin_acc_no become "gl-acc-no" and "admin-acc-no",
        /// and max_admin becomes "max-admin".
        /// </summary>
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descrip = "\"descrip\"";
            public const string gl_acc_no = "\"gl-acc-no\"";
            public const string admin_acc_no = "\"admin-acc-no\"";
            public const string max_admin = "\"max-admin\"";
            public const string alloc = "\"alloc\"";
        }
    }
}
