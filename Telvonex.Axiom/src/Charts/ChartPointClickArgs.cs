/*
 * Immutable record pairing series name and index with point label, index and value.
 */
namespace Telvonex.Axiom.Components.Charts;

public record ChartPointClickArgs(
    string SeriesName,
    int SeriesIndex,
    string PointLabel,
    int PointIndex,
    decimal Value);
