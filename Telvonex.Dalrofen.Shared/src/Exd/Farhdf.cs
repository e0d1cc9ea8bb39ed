/*
 * Maps PUB.Farhdf rows of company, seq_no and descrip. The table name in the attribute is spelled
 * with a capital F, and Columns holds the quoted names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Header Description
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.Farhdf", "exd", Description = @"Header Description")]
internal class Farhdf
{
    public int company { get; set; }

    public int seq_no { get; set; }

    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string seq_no = @"""seq-no""";

        public const string descrip = @"""descrip""";

    }
}
