namespace Telvonex.Axiom.Components.Layout;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// A horizontal divider to separate groups of <see cref="MenuItem"/> entries inside a <see cref="Menu"/>.
/// </summary>
public class MenuDivider : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Static markup with no parameters; the vertical margin pairs with the item padding to
        // space the groups evenly.
        __builder.AddMarkupContent(0, "<div class=\"my-1 border-t border-border-muted\"></div>");
    }
}
