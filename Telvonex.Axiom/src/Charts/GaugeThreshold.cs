/*
 * Immutable record pairing a decimal value with a color string.
 */
namespace Telvonex.Axiom.Components.Charts;

public record GaugeThreshold(decimal Value, string Color);
