/*
 * Maps a row of PUB.farsrc to four settable properties and lists the quoted column names in
 * Columns. Note that code is a string here, where most sibling entities hold code as a decimal.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farsrc", "exd", Description = "Fixed Asset Source File")]
internal class Farsrc
{
    public int company { get; set; }
    public string code { get; set; } = string.Empty;
    public string descrip { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string company = "\"company\"";
        public const string fund = "\"fund\"";
    }
}
