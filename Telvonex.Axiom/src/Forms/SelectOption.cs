/*
 * Pairs a typed option value with the label displayed for it.
 */
namespace Telvonex.Axiom.Components.Forms;

public record SelectOption<TValue>(TValue Value, string Label);
