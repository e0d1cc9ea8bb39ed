using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Primitives.Button;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Telvonex.Axiom.Components.Layout;

/// <summary>
/// Sidebar component for admin / dashboard layouts: header, scrollable nav and footer slots,
/// a collapse control cascading to children, and an off-canvas drawer plus backdrop below the
/// `md` breakpoint.
/// </summary>
public class Sidebar : ComponentBase
{
    /// <summary>Content rendered above the nav (title, logo, workspace selector, ...).</summary>
    [Parameter] public RenderFragment? Header { get; set; }

    /// <summary>Scrollable navigation content. Typically `SidebarGroup` / `SidebarItem` children.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <summary>Content rendered below the nav, separated by a divider (user menu, version, ...).</summary>
    [Parameter] public RenderFragment? Footer { get; set; }

    /// <summary>Whether the desktop rail is collapsed. Supports `@bind-Collapsed`. Mobile uses `IsOpen`.</summary>
    [Parameter] public bool Collapsed { get; set; }

    /// <summary>Fires when the user toggles the desktop rail's collapsed state.</summary>
    [Parameter] public EventCallback<bool> CollapsedChanged { get; set; }

    /// <summary>Mobile off-canvas visibility. Supports `@bind-IsOpen`. No-op at `md` and above.</summary>
    [Parameter] public bool IsOpen { get; set; }

    /// <summary>Fires when the mobile drawer is closed from the toggle button or the backdrop.</summary>
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }

    /// <summary>When true (default), tapping the backdrop closes the mobile drawer.</summary>
    [Parameter] public bool CloseOnBackdropClick { get; set; } = true;

    /// <summary>Extra CSS classes applied to the outer sidebar `<aside>`.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>Tailwind width applied at desktop when expanded. Defaults to `"md:w-64"`.</summary>
    [Parameter] public string ExpandedWidthClass { get; set; } = "md:w-64";

    /// <summary>Tailwind width applied at desktop when collapsed. Defaults to `"md:w-16"`.</summary>
    [Parameter] public string CollapsedWidthClass { get; set; } = "md:w-16";

    /// <summary>
    /// An open mobile drawer always shows full content, even if the desktop rail is collapsed.
    /// </summary>
    private bool IsEffectivelyCollapsed => Collapsed && !IsOpen;

    /// <summary>
    /// While the drawer is open the toggle closes it; otherwise it flips the desktop rail, so its
    /// label follows that state.
    /// </summary>
    private string ToggleAriaLabel => !IsOpen
        ? (IsEffectivelyCollapsed ? "Expand sidebar" : "Collapse sidebar")
        : "Close navigation";

    /// <summary>
    /// Uses Collapsed alone, not IsEffectivelyCollapsed: these md: classes only apply at desktop,
    /// where IsOpen has no visual effect.
    /// </summary>
    private string DesktopWidthClass => Collapsed ? CollapsedWidthClass : ExpandedWidthClass;

    // Below `md` the sidebar is positioned fixed: off-screen left by default,
    // slid in (translate-x-0) when `IsOpen` is set. At `md`+ the positioning
    // classes above are overridden so the sidebar flows inline in the layout.
    private string MobileVisibilityClass => IsOpen
        ? "fixed inset-y-0 left-0 z-40 translate-x-0 md:static md:inset-auto md:translate-x-0 md:z-auto"
        : "fixed inset-y-0 left-0 z-40 -translate-x-full md:static md:inset-auto md:translate-x-0 md:z-auto";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The backdrop exists only while open and is hidden at md and above, so it never blocks
        // the desktop layout. Its z-30 sits under the drawer's z-40.
        if (IsOpen)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "fixed inset-0 z-30 bg-surface-overlay md:hidden");
            builder.AddAttribute(2, "style", "animation: axiom-fade-in 0.15s ease-out;");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleBackdropClick));
            builder.AddAttribute(4, "aria-hidden", "true");
            builder.CloseElement();
        }

        builder.OpenElement(5, "aside");
        builder.AddAttribute(6, "class",
            "bg-surface-raised border-r border-border flex flex-col shrink-0 " +
            "transition-[width,transform] duration-200 ease-out " +
            "max-md:w-72 " + MobileVisibilityClass + " " + DesktopWidthClass + " " + Class);
        builder.AddAttribute(7, "aria-label", "Sidebar navigation");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "h-16 flex items-center gap-2 px-3 border-b border-border-muted shrink-0 overflow-hidden");

        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleInternal));
        builder.AddAttribute(13, "aria-label", ToggleAriaLabel);
        // aria-expanded tracks the effective state, so an open drawer reports expanded even when
        // Collapsed is true.
        builder.AddAttribute(14, "aria-expanded", IsEffectivelyCollapsed ? "false" : "true");
        builder.AddAttribute(15, "class", "h-10 w-10 shrink-0 inline-flex items-center justify-center rounded-md text-text-muted hover:bg-border-muted hover:text-text transition-colors focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring");
        builder.OpenComponent<Icon>(16);
        builder.AddComponentParameter(17, "Name", IsOpen ? "x" : "list");
        builder.AddComponentParameter(18, "Size", 20);
        builder.CloseComponent();
        builder.CloseElement();

        // The header is dropped in rail mode because the collapsed width has room for the toggle
        // alone.
        if (Header != null && !IsEffectivelyCollapsed)
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "flex-1 min-w-0");
            builder.AddContent(21, Header);
            builder.CloseElement();
        }

        builder.CloseElement();

        // Nav and footer each get their own cascade so SidebarGroup and SidebarItem inside both
        // receive the "SidebarCollapsed" value.
        RenderCollapsedCascade(builder, 22, nav =>
        {
            nav.OpenElement(0, "nav");
            nav.AddAttribute(1, "class", "flex-1 overflow-y-auto overflow-x-hidden py-2 [scrollbar-width:none] [-ms-overflow-style:none] [&::-webkit-scrollbar]:hidden");
            nav.AddContent(2, ChildContent);
            nav.CloseElement();
        });

        if (Footer != null)
        {
            RenderCollapsedCascade(builder, 23, footer =>
            {
                footer.OpenElement(0, "div");
                footer.AddAttribute(1, "class", "border-t border-border-muted p-2 shrink-0");
                footer.AddContent(2, Footer);
                footer.CloseElement();
            });
        }

        builder.CloseElement();
    }

    /// <summary>
    /// The cascade name must match the CascadingParameter name used by SidebarGroup and
    /// SidebarItem; renaming one side silently leaves children expanded.
    /// </summary>
    private void RenderCollapsedCascade(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<CascadingValue<bool>>(0);
        builder.AddComponentParameter(1, "Value", IsEffectivelyCollapsed);
        builder.AddComponentParameter(2, "Name", "SidebarCollapsed");
        builder.AddComponentParameter(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// One button serves both modes: it closes the drawer when open, otherwise it flips the desktop
    /// collapse. Local fields are updated before the callbacks so unbound usage still re-renders.
    /// </summary>
    private async Task ToggleInternal()
    {
        if (IsOpen)
        {
            IsOpen = false;
            await IsOpenChanged.InvokeAsync(false);
        }
        else
        {
            Collapsed = !Collapsed;
            await CollapsedChanged.InvokeAsync(Collapsed);
        }
    }

    private async Task HandleBackdropClick()
    {
        // When disabled, the backdrop swallows clicks without closing the drawer.
        if (!CloseOnBackdropClick) return;
        IsOpen = false;
        await IsOpenChanged.InvokeAsync(false);
    }
}
