/*
 * Holds one row of the idpntd table as three strings, a description, a code and a type, each
 * defaulting to empty, with the quoted column names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpntd", "exd", Description = "Description")]
internal class Idpntd
{
    /// <summary>
    /// Description
    /// </summary>
    public string descr { get; set; } = string.Empty;

    /// <summary>
    /// Code
    /// </summary>
    public string code { get; set; } = string.Empty;

    /// <summary>
    /// Type
    /// </summary>
    public string type { get; set; } = string.Empty;

    /// <summary>
    /// These column names match the properties exactly, apart from the quotes.
    /// </summary>
    internal static class Columns
    {
        public const string descr = "\"descr\"";
        public const string code = "\"code\"";
        public const string type = "\"type\"";
    }
}
