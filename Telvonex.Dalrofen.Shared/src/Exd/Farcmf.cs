/*
 * Maps rows of PUB.farcmf, pairing an integer con_type with its con_desc text. Columns supplies
 * both names in quoted, hyphenated form.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Condition. (Condition Mater File)
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farcmf", "exd", Description = @"Condition. (Condition Mater File)")]
internal class Farcmf
{
    public int con_type { get; set; }

    public string con_desc { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string con_type = @"""con-type""";

        public const string con_desc = @"""con-desc""";

    }
}
