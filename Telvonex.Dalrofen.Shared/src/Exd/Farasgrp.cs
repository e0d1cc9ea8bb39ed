/*
 * Holds one PUB.farasgrp row: the group_code, sub_group and asset_class ints also found in
 * Farascls, plus an asset_group int and a descrip. Columns lists each field's quoted, hyphenated
 * SQL column name in property order.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farasgrp", "exd", Description = "Far asset Group")]
    internal class Farasgrp
    {
        public int group_code { get; set; } = 0;
        public int sub_group { get; set; } = 0;
        public int asset_group { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        public int asset_class { get; set; } = 0;
        internal static class Columns
        {
            public const string group_code = "\"group-code\"";
            public const string sub_group = "\"sub-group\"";
            public const string asset_group = "\"asset-group\"";
            public const string descrip = "\"descrip\"";
            public const string asset_class = "\"asset-class\"";
        }
    }
}
