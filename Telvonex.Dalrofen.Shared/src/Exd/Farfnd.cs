/*
 * Maps PUB.farfnd rows of an integer fund, a description, a gl_prefix and a disposal_susp string,
 * with quoted names in Columns.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Funding Master
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farfnd", "exd", Description = @"Funding Master")]
internal class Farfnd
{
    public int fund { get; set; }

    public string descrip { get; set; } = string.Empty;

    public string gl_prefix { get; set; } = string.Empty;

    public string disposal_susp { get; set; } = string.Empty;

    /// <summary>
    /// fund comes third here but first among the properties. Each constant is still paired with its
    /// property by name, not by position.
    /// </summary>
    internal static class Columns
    {
        public const string descrip = @"""descrip""";

        public const string gl_prefix = @"""gl-prefix""";

        public const string fund = @"""fund""";

        public const string disposal_susp = @"""disposal-susp""";

    }
}
