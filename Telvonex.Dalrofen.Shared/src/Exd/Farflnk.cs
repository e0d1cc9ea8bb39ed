/*
 * Maps PUB.farflnk rows of a decimal asset_code, src and int_ext text, lender and loan integers,
 * an amt and a company. Columns holds the quoted names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// F Asset Funding Link Table
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farflnk", "exd", Description = @"F Asset Funding Link Table")]
internal class Farflnk
{
    public decimal asset_code { get; set; }

    public string src { get; set; } = string.Empty;

    public string int_ext { get; set; } = string.Empty;

    public int lender { get; set; }

    public int loan { get; set; }

    /// <summary>
    /// amt is decimal and reads as 0 until set.
    /// </summary>
    public decimal amt { get; set; }

    public int company { get; set; }

    internal static class Columns
    {
        public const string asset_code = @"""asset-code""";

        public const string src = @"""src""";

        public const string int_ext = @"""int-ext""";

        public const string lender = @"""lender""";

        public const string loan = @"""loan""";

        public const string amt = @"""amt""";

        public const string company = @"""company""";
    }
}
