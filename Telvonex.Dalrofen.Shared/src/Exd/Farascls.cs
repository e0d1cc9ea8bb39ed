/*
 * Holds one PUB.farascls row: int group_code, sub_group and asset_class codes plus a descrip
 * string. Columns gives each field's quoted, hyphenated column name, and the same code names recur
 * in Farasgrp and Farastyp.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farascls", "exd", Description = "Far Asset Class")]
    internal class Farascls
    {
        public int group_code { get; set; } = 0;
        public int asset_class { get; set; } = 0;
        public string descrip { get; set; } = string.Empty;
        public int sub_group { get; set; } = 0;
        internal static class Columns
        {
            public const string group_code = "\"group-code\"";
            public const string asset_class = "\"asset-class\"";
            public const string descrip = "\"descrip\"";
            public const string sub_group = "\"sub-group\"";
        }
    }
}
