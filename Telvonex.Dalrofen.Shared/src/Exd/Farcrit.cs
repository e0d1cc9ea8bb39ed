/*
 * Maps PUB.farcrit rows made of text crit_code and descrip plus integer grade_min and grade_max.
 * Columns lists the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Criticality File
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farcrit", "exd", Description = @"Criticality File")]
internal class Farcrit
{
    public string crit_code { get; set; } = string.Empty;

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Both bounds default to 0 and are stored exactly as assigned.
    /// </summary>
    public int grade_min { get; set; }

    public int grade_max { get; set; }

    internal static class Columns
    {
        public const string crit_code = @"""crit-code""";

        public const string descrip = @"""descrip""";

        public const string grade_min = @"""grade-min""";

        public const string grade_max = @"""grade-max""";

    }
}
