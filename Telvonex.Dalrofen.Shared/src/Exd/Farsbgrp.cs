/*
 * Maps one row of PUB.farsbgrp: an int sub_group, an int group_code and a descrip string, each
 * with a quoted column name in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farsbgrp", "exd", Description = "Far Sub Group")]
internal class Farsbgrp
{
    public int sub_group { get; set; }
    public int group_code { get; set; }
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string sub_group = "\"sub-group\"";
        public const string descrip = "\"descrip\"";
        public const string group_code = "\"group-code\"";
    }
}
