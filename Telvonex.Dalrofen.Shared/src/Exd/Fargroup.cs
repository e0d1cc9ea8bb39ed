/*
 * Maps PUB.fargroup rows of an integer group_code and its descrip, with quoted names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// fargroup
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fargroup", "exd", Description = @"fargroup")]
internal class Fargroup
{
    public int group_code { get; set; }

    public string descrip { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string group_code = @"""group-code""";

        public const string descrip = @"""descrip""";

    }
}
