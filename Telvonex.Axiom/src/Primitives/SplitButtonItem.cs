/*
 * Immutable entry describing one split-button option, identified by Key.
 */
namespace Telvonex.Axiom.Components.Primitives;

public sealed record SplitButtonItem(
    string Key,
    string Label,
    string? Description = null,
    bool Disabled = false,
    string? Icon = null
);
