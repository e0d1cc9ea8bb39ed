/*
 * Parameters for a divider that is horizontal by default or vertical, with optional child content
 * and extra CSS classes.
 */
using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Primitives;

partial class Divider : ComponentBase
{
    [Parameter] public DividerOrientation Orientation { get; set; } = DividerOrientation.Horizontal;
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? Class { get; set; }

    public enum DividerOrientation { Horizontal, Vertical }
}
