/*
 * Immutable record of a decimal value, optional label and color, dashed by default.
 */
namespace Telvonex.Axiom.Components.Charts;

public record ChartReferenceLine(decimal Value, string? Label = null, string Color = "var(--color-warning)", bool Dashed = true);
