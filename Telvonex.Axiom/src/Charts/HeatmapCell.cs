/*
 * Immutable record of integer X, Y coordinates, a decimal value and an optional label.
 */
namespace Telvonex.Axiom.Components.Charts;

public record HeatmapCell(int X, int Y, decimal Value, string? Label = null);
