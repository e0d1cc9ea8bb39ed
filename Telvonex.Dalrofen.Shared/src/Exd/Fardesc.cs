/*
 * Maps PUB.fardesc rows of an integer code, a description and a bar_code string. Columns lists the
 * quoted names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Std Description Book. (Stores the standard description bar codes)
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fardesc", "exd", Description = @"Std Description Book. (Stores the standard description bar codes)")]
internal class Fardesc
{
    public int code { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to string.Empty, so it reads as empty, not null, on a new instance.
    /// </summary>
    public string bar_code { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = @"""code""";

        public const string descrip = @"""descrip""";

        public const string bar_code = @"""bar-code""";

    }
}
