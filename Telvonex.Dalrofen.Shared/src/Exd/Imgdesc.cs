/*
 * Holds one PUB.imgdesc image description row with a code, a description, an import file name, a
 * size, an internal flag and an asset code, and uses Columns for the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Image Descriprion
/// </summary>
[TableMetadata("PUB.imgdesc", "exd", Description = "Image Descriprion")]
internal class Imgdesc
{
    public int imgcode { get; set; }
    public string imgdesc { get; set; } = string.Empty;
    public string import_file { get; set; } = string.Empty;
    public int file_size { get; set; }
    /// <summary>
    /// The @ prefix lets the C# keyword internal serve as a property name; the matching column
    /// constant holds the plain name internal.
    /// </summary>
    public bool @internal { get; set; }
    public int assetcode { get; set; }

    internal static class Columns
    {
        public const string imgcode = "\"imgcode\"";
        public const string imgdesc = "\"imgdesc\"";
        public const string import_file = "\"import-file\"";
        public const string file_size = "\"file-size\"";
        public const string @internal = "\"internal\"";
        public const string assetcode = "\"assetcode\"";
    }
}
