/*
 * Holds one PUB.farastyp row. It carries every code field of Farasgrp (group_code, sub_group,
 * asset_class, asset_group) plus asset_type and descrip, and a Link_to_subcat int with its
 * Link_descrip text. Columns gives each quoted column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farastyp", "exd", Description = "Far asset Type")]
    internal class Farastyp
    {
        public int group_code { get; set; } = 0;
        public int sub_group { get; set; } = 0;
        public int asset_class { get; set; } = 0;
        public int asset_type { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        public int asset_group { get; set; } = 0;
        /// <summary>
        /// Link_to_subcat and Link_descrip keep their capital L in both the property and its column
        /// text ("Link-to-subcat"). A lower-cased rename would no longer match.
        /// </summary>
        public int Link_to_subcat { get; set; } = 0;
        public string Link_descrip { get; set; } = string.Empty;
        internal static class Columns
        {
            public const string group_code = "\"group-code\"";
            public const string sub_group = "\"sub-group\"";
            public const string asset_class = "\"asset-class\"";
            public const string asset_type = "\"asset-type\"";
            public const string descrip = "\"descrip\"";
            public const string asset_group = "\"asset-group\"";
            public const string Link_to_subcat = "\"Link-to-subcat\"";
            public const string Link_descrip = "\"Link-descrip\"";
        }
    }
}
