/*
 * Holds one IUDF code row, an integer code with its description, and keeps the quoted names of
 * both columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpiudf", "exd", Description = "IUDF Code")]
internal class Idpiudf
{
    /// <summary>
    /// IUDF Code
    /// </summary>
    public int code { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        /// <summary>
        /// The quotes are part of each constant, so callers must not add their own.
        /// </summary>
        public const string code = "\"code\"";
        public const string description = "\"description\"";
    }
}
