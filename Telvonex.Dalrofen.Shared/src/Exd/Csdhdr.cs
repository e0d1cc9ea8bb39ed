/*
 * Holds the PUB.csdhdr header row, described as the CSD header, as six string properties with
 * matching quoted column names kept in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.csdhdr", "exd", Description = "CSD Header")]
    internal class Csdhdr
    {
        /// <summary>
        /// Date and count fields are kept as text, and the class parses none of them.
        /// DateTimeCreated or SupplierCount may hold any string and are empty by default.
        /// </summary>
        public string DateTimeCreated { get; set; } = string.Empty;
        public string FileType { get; set; } = string.Empty;
        public string MonthlyDate { get; set; } = string.Empty;
        public string DailyDate { get; set; } = string.Empty;
        public string SupplierSourceSystem { get; set; } = string.Empty;
        public string SupplierCount { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string DateTimeCreated = "\"DateTimeCreated\"";
            public const string FileType = "\"FileType\"";
            public const string MonthlyDate = "\"MonthlyDate\"";
            public const string DailyDate = "\"DailyDate\"";
            public const string SupplierSourceSystem = "\"SupplierSourceSystem\"";
            public const string SupplierCount = "\"SupplierCount\"";
        }
    }
}
