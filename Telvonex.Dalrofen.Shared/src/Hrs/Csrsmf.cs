/*
 * Maps PUB.csrsmf status rows, pairing a company and an integer status code with a description.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrsmf", "hrs", Description = "Helpdesk Status Masterfile")]
internal class Csrsmf
{
    public int company { get; set; }
    public int sts_code { get; set; }
    public string sts_desc { get; set; } = string.Empty;

    /// <summary>
    /// Columns lists the description first and marks no key.
    /// </summary>
    internal static class Columns
    {
        public const string sts_desc = "\"sts-desc\"";
        public const string company = "\"company\"";
        public const string sts_code = "\"sts-code\"";
    }
}
