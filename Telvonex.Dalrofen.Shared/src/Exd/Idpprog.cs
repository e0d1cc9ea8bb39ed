/*
 * Holds one IDP program row for a company, where the program code is a string rather than a
 * number, with a description; Columns holds the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpprog", "exd", Description = "IDP Program. (IDP Program )")]
internal class Idpprog
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// Program code
    /// </summary>
    public string idp_program { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string description = "\"description\"";
        /// <summary>
        /// The quotes are part of the constant, so callers must not add their own.
        /// </summary>
        public const string idp_program = "\"idp-program\"";
    }
}
