/*
 * Maps a row of PUB.farttp to @class and descrip. @class escapes the keyword and is a string here,
 * not an int as in the other entities.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farttp", "exd", Description = "Transaction Type")]
internal class Farttp
{
    public string @class { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string @class = "\"class\"";
        public const string descrip = "\"descrip\"";
    }
}
