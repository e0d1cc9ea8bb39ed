/*
 * Maps a row of PUB.farumf to a string measure_id and a description, with the quoted column names
 * in Columns. Farunit holds its Measure_id as an int instead.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farumf", "exd", Description = "unit of measurement file")]
internal class Farumf
{
    public string measure_id { get; set; } = string.Empty;
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string measure_id = "\"measure-id\"";
        public const string description = "\"description\"";
    }
}
