using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stores Category Masterfile
/// </summary>
[TableMetadata("PUB.isccmf", "exd", Description = "Stores Category Masterfile")]
internal class Isccmf
{
    public string category { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string category = "\"category\"";
        public const string description = "\"description\"";
    }
}
