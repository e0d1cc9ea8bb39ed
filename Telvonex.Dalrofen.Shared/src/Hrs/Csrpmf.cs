/*
 * Maps PUB.csrpmf program rows, keyed jointly by program name, product and version, with a company
 * number and a description.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrpmf", "hrs", Description = "Program Master File")]
internal class Csrpmf
{
    public string prg_name { get; set; } = string.Empty;
    public string prg_product { get; set; } = string.Empty;
    public string prg_version { get; set; } = string.Empty;
    public int company { get; set; }
    public string prg_desc { get; set; } = string.Empty;

    /// <summary>
    /// Because version is in the key, one program name and product can have a separate row for each
    /// version string.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string prg_name = "\"prg-name\"";
        public const string prg_product = "\"prg-product\"";
        public const string prg_version = "\"prg-version\"";
        // Non-Primary Key Columns
        public const string company = "\"company\"";
        public const string prg_desc = "\"prg-desc\"";
    }
}
