/*
 * Maps a row of PUB.farunit to a descrip and an int Measure_id, whose column "Measure-id" keeps
 * its capital M.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farunit", "exd", Description = "Unit of Measurement")]
internal class Farunit
{
    public string descrip { get; set; } = string.Empty;
    public int Measure_id { get; set; }

    internal static class Columns
    {
        public const string descrip = "\"descrip\"";
        public const string Measure_id = "\"Measure-id\"";
    }
}
