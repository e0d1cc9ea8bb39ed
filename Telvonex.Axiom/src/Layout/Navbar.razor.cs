namespace Telvonex.Axiom.Components.Layout;

using System.Threading.Tasks;
using Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary>
/// Application top navbar with brand, primary navigation items, and right-side actions.
/// </summary>
public class Navbar : ComponentBase
{
    /// <summary>
    /// Gets or sets the brand content — typically an <see cref="Icon"/> + product name.
    /// </summary>
    [Parameter, EditorRequired]
    public RenderFragment Brand { get; set; } = default!;

    /// <summary>
    /// Gets or sets the primary navigation items (typically <see cref="Button"/> or links, variant Ghost).
    /// </summary>
    [Parameter]
    public RenderFragment? Items { get; set; }

    /// <summary>
    /// Gets or sets the right-side actions — typically theme toggle, version badge, user menu.
    /// </summary>
    [Parameter]
    public RenderFragment? Actions { get; set; }

    /// <summary>
    /// Gets or sets the callback fired when the mobile hamburger button is clicked.
    /// If null, the navbar auto-manages a collapsible mobile menu containing <see cref="Items"/>.
    /// </summary>
    [Parameter]
    public EventCallback OnHamburgerClick { get; set; }

    [Parameter]
    public string? Class { get; set; }

    private bool _mobileOpen;

    /// <summary>
    /// The button appears when a parent handles the click, or when there are Items the navbar can
    /// collapse into its own menu.
    /// </summary>
    private bool ShowMobileHamburger => OnHamburgerClick.HasDelegate || Items is not null;

    /// <summary>
    /// A parent callback takes over completely, so _mobileOpen never changes and the built-in panel
    /// stays closed.
    /// </summary>
    private async Task HandleHamburger()
    {
        if (OnHamburgerClick.HasDelegate)
        {
            await OnHamburgerClick.InvokeAsync();
        }
        else
        {
            _mobileOpen = !_mobileOpen;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "nav");
        __builder.AddAttribute(1, "class", "bg-surface-raised border-b border-border " + Class);
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "flex items-center h-16 px-4 gap-4");
        if (ShowMobileHamburger)
        {
            __builder.OpenElement(4, "button");
            __builder.AddAttribute(5, "type", "button");
            __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleHamburger));
            __builder.AddAttribute(7, "aria-label", "Open navigation");
            // With an external handler _mobileOpen stays false, so aria-expanded always reads
            // "false" in that mode.
            __builder.AddAttribute(8, "aria-expanded", _mobileOpen ? "true" : "false");
            // md:hidden limits the hamburger to narrow screens, where the inline Items row is
            // hidden.
            __builder.AddAttribute(9, "class", "md:hidden flex items-center justify-center w-9 h-9 rounded-md text-text-muted hover:text-text hover:bg-border-muted transition-colors shrink-0");
            __builder.OpenComponent<Icon>(10);
            // The icon switches to "x" only when the navbar manages its own menu and that menu is
            // open; an external handler always keeps "list".
            __builder.AddComponentParameter(11, "Name", !_mobileOpen || OnHamburgerClick.HasDelegate ? "list" : "x");
            __builder.AddComponentParameter(12, "Size", 20);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "shrink-0 flex items-center");
        __builder.AddContent(15, Brand);
        __builder.CloseElement();
        if (Items != null)
        {
            __builder.OpenElement(16, "div");
            // These Items show only from the md breakpoint up; below it they are reachable only
            // through the hamburger panel.
            __builder.AddAttribute(17, "class", "hidden md:flex items-center gap-1 flex-1 min-w-0");
            __builder.AddContent(18, Items);
            __builder.CloseElement();
        }
        else
        {
            // With no Items, this spacer takes the flexible width so the Actions still sit on the
            // right.
            __builder.AddMarkupContent(19, "<div class=\"flex-1\"></div>");
        }
        if (Actions != null)
        {
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "flex items-center gap-2 shrink-0");
            __builder.AddContent(22, Actions);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        // The collapsible panel sits outside the h-16 row, so opening it grows the navbar downward
        // instead of squeezing the bar.
        if (_mobileOpen && Items != null)
        {
            // Repeats the handler check, so the panel cannot open if a callback is attached after
            // the menu was opened internally.
            if (!OnHamburgerClick.HasDelegate)
            {
                __builder.OpenElement(23, "div");
                // The same Items fragment is rendered a second time here, so it exists in both the
                // inline row and the stacked panel.
                __builder.AddAttribute(24, "class", "md:hidden border-t border-border-muted px-4 py-3 space-y-1");
                __builder.AddContent(25, Items);
                __builder.CloseElement();
            }
        }
        __builder.CloseElement();
    }
}
