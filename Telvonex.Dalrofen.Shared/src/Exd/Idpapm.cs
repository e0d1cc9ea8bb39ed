/*
 * Holds one row of the IDP authorise parameter table, pairing a type number with a description and
 * a program name, and lists the quoted column names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpapm", "exd", Description = "IDP Authorise Parameter File")]
internal class Idpapm
{
    /// <summary>
    /// Type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Program
    /// </summary>
    public string prog { get; set; } = string.Empty;

    /// <summary>
    /// These constants are listed in a different order from the properties, so match them by name,
    /// not by position.
    /// </summary>
    internal static class Columns
    {
        public const string description = "\"description\"";
        public const string prog = "\"prog\"";
        public const string type = "\"type\"";
    }
}
