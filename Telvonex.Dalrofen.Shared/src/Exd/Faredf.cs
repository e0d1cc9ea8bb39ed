/*
 * Maps PUB.faredf rows of code, seq_no, company and descrip. The Columns constants list company
 * last, which does not affect the name each constant holds.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Extra Decription File
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.faredf", "exd", Description = @"Extra Decription File")]
internal class Faredf
{
    public decimal code { get; set; }

    public int seq_no { get; set; }

    public int company { get; set; }

    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = @"""code""";

        public const string seq_no = @"""seq-no""";

        public const string descrip = @"""descrip""";

        public const string company = @"""company""";
    }
}
