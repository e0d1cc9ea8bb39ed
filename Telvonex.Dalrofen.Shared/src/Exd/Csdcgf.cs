/*
 * Holds one row of the PUB.csdcgf table, described as the CSD commodity group file. Its PascalCase
 * properties have quoted names in Columns that match them exactly.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.csdcgf", "exd", Description = "CSD Commodity Group File")]
    internal class Csdcgf
    {
        public string SupplierNumber { get; set; } = string.Empty;
        public string CommodityGroupName { get; set; } = string.Empty;
        public string CommodityGroupDescription { get; set; } = string.Empty;
        /// <summary>
        /// IsActive, NationWide and ProvinceWide are independent flags that default to false, and
        /// the class does not make them exclusive.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// EditDate starts at DateTime.MinValue until it is set.
        /// </summary>
        public DateTime EditDate { get; set; } = DateTime.MinValue;
        public bool NationWide { get; set; }
        public bool ProvinceWide { get; set; }

        internal static class Columns
        {
            public const string SupplierNumber = "\"SupplierNumber\"";
            public const string CommodityGroupName = "\"CommodityGroupName\"";
            public const string CommodityGroupDescription = "\"CommodityGroupDescription\"";
            public const string IsActive = "\"IsActive\"";
            public const string EditDate = "\"EditDate\"";
            public const string NationWide = "\"NationWide\"";
            public const string ProvinceWide = "\"ProvinceWide\"";
        }
    }
}
