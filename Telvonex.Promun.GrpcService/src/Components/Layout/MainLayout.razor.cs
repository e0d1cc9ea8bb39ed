/*
 * Builds the app shell in code. It renders a page title and a themed flex container. The container
 * holds a collapsible sidebar with navigation, a scrolling main area that renders the routed page
 * Body, and hosts for toasts and confirm dialogs. Two private flags drive the sidebar: Sidebar
 * reports changes through its Changed callbacks, which write the flags back so the next render
 * passes down the new values. The failed-outbox count is read from an injected service on each
 * render. The layout subscribes to that service's change event when initialized and unsubscribes
 * on dispose, so a count change triggers a fresh render.
 */
using System.Threading.Tasks;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Axiom.Components.Theme;
using Telvonex.Dalrofen.GrpcService.Infrastructure;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Routing;

namespace Telvonex.Dalrofen.GrpcService.Components.Layout;

public class MainLayout : LayoutComponentBase, IDisposable
{
    /// <summary>
    /// Its OnChange event lets the layout re-render when the failed count changes outside any UI
    /// event.
    /// </summary>
    [Inject] private OutboxBadgeService OutboxBadge { get; set; } = null!;

    /// <summary>
    /// Desktop collapse state, two-way bound to Sidebar through Collapsed and CollapsedChanged.
    /// </summary>
    private bool _sidebarCollapsed;
    /// <summary>
    /// Mobile drawer state; while true it also hides the floating open button.
    /// </summary>
    private bool _mobileSidebarOpen;

    /// <summary>
    /// Sequence numbers are constant literals so the renderer can match frames across renders; keep
    /// them fixed when editing rather than computing them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent",
            (RenderFragment)(title => title.AddContent(2, "Telvonex Promun gRPC Service")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<ThemeProvider>(4);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(themed =>
        {
            themed.OpenElement(6, "div");
            themed.AddAttribute(7, "class", "h-screen overflow-hidden bg-surface text-text flex");

            // The open button renders only while the drawer is closed, and md:hidden hides it at
            // the md breakpoint and above.
            if (!_mobileSidebarOpen)
            {
                themed.OpenComponent<IconButton>(8);
                themed.AddComponentParameter(9, "Icon", "list");
                themed.AddComponentParameter(10, "AriaLabel", "Open navigation");
                themed.AddComponentParameter(11, "Tooltip", "Open navigation");
                themed.AddComponentParameter(12, "Class", "fixed left-3 top-3 z-30 shadow-sm md:hidden bg-surface-raised");
                // Created with this as receiver, so after OpenMobileSidebar completes the layout
                // re-renders and Sidebar receives IsOpen as true.
                themed.AddComponentParameter(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenMobileSidebar));
                themed.CloseComponent();
            }

            themed.OpenComponent<Sidebar>(14);
            themed.AddComponentParameter(15, "Collapsed", _sidebarCollapsed);
            // Sidebar raises these when the user collapses it or closes the drawer; the handlers
            // only store the value, and the receiver's re-render passes it back down.
            themed.AddComponentParameter(16, "CollapsedChanged", EventCallback.Factory.Create<bool>(this, SetSidebarCollapsed));
            themed.AddComponentParameter(17, "IsOpen", _mobileSidebarOpen);
            themed.AddComponentParameter(18, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, SetMobileSidebarOpen));
            themed.AddComponentParameter(19, "Header", SidebarHeader);
            themed.AddComponentParameter(20, "Footer", SidebarFooter);
            themed.AddAttribute(21, "ChildContent", (RenderFragment)(nav =>
            {
                nav.OpenComponent<NavMenu>(22);
                // Closing the drawer on navigation means that choosing a link on a small screen
                // returns the user to the page content.
                nav.AddComponentParameter(23, "OnNavigate", EventCallback.Factory.Create(this, CloseMobileSidebar));
                // Read at render time, so a new count reaches NavMenu only after OnBadgeChanged
                // forces a re-render.
                nav.AddComponentParameter(24, "OutboxFailedCount", OutboxBadge.FailedCount);
                nav.CloseComponent();
            }));
            themed.CloseComponent();
            themed.AddMarkupContent(25, "\r\n\r\n        ");

            themed.OpenElement(26, "main");
            themed.AddAttribute(27, "class", "axiom-scrollbar-gutter-stable flex-1 min-w-0 h-screen overflow-y-auto overflow-x-hidden");
            themed.OpenElement(28, "div");
            themed.AddAttribute(29, "class", "w-full max-w-[1440px] px-5 pt-16 pb-5 md:pt-5 sm:px-6 lg:px-6 lg:py-6 mx-auto");
            // Body is the routed page supplied through LayoutComponentBase.
            themed.AddContent(30, Body);
            themed.CloseElement();
            themed.CloseElement();

            themed.CloseElement();
            themed.AddMarkupContent(31, "\r\n\r\n    ");

            // Rendered once here, inside ThemeProvider, alongside whatever page is routed into
            // Body.
            themed.OpenComponent<ToastProvider>(32);
            themed.CloseComponent();
            themed.AddMarkupContent(33, "\r\n    ");
            themed.OpenComponent<ConfirmDialog>(34);
            themed.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// A property, so each access builds a new fragment; NavLinkMatch.All applies the active state
    /// only on /admin itself, not on its subpaths.
    /// </summary>
    private RenderFragment SidebarHeader => builder =>
    {
        builder.OpenComponent<NavLink>(35);
        builder.AddComponentParameter(36, "href", "/admin");
        builder.AddComponentParameter(37, "Match", NavLinkMatch.All);
        builder.AddComponentParameter(38, "class", "block min-w-0 rounded-md -mx-1 px-1 py-1 transition-colors hover:bg-border-muted/60 focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring");
        builder.AddComponentParameter(39, "title", "Go to dashboard");
        builder.AddAttribute(40, "ChildContent", (RenderFragment)(link =>
        {
            link.OpenElement(41, "div");
            link.AddAttribute(42, "class", "flex items-center gap-2");
            link.OpenElement(43, "span");
            link.AddAttribute(44, "class", "inline-flex h-8 w-8 shrink-0 items-center justify-center rounded-md bg-accent text-accent-contrast");
            link.OpenComponent<Icon>(45);
            link.AddComponentParameter(46, "Name", "stack");
            link.AddComponentParameter(47, "Size", 18);
            link.CloseComponent();
            link.CloseElement();
            link.AddMarkupContent(48, "\r\n            ");
            link.AddMarkupContent(49, "<div class=\"min-w-0\"><h1 class=\"truncate text-sm font-semibold leading-tight text-text\">Telvonex Promun</h1>\r\n                <p class=\"truncate text-xs text-text-muted\">gRPC Service</p></div>");
            link.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The footer holds only the ThemeToggle with a short label beside it.
    /// </summary>
    private RenderFragment SidebarFooter => builder =>
    {
        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "space-y-3");
        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "flex items-center justify-between gap-2 rounded-md border border-border-muted bg-surface-sunken/50 px-2 py-2");
        builder.AddMarkupContent(54, "<div class=\"min-w-0\"><p class=\"truncate text-xs font-medium text-text\">Appearance</p>\r\n                <p class=\"truncate text-xs text-text-muted\">Light, dark, or system</p></div>\r\n            ");
        builder.OpenComponent<ThemeToggle>(55);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Paired with Dispose; without the unsubscribe, the service would keep a reference to a
    /// disposed layout and keep calling into it.
    /// </summary>
    protected override void OnInitialized()
        => OutboxBadge.OnChange += OnBadgeChanged;

    /// <summary>
    /// InvokeAsync runs StateHasChanged on the component's dispatcher, which is needed when
    /// OnChange is raised outside the render context.
    /// </summary>
    private void OnBadgeChanged() => InvokeAsync(StateHasChanged);

    private Task OpenMobileSidebar(MouseEventArgs _)
        => SetMobileSidebarOpen(true);

    private Task CloseMobileSidebar()
        => SetMobileSidebarOpen(false);

    /// <summary>
    /// Returns a completed Task to fit the callback signature; no render is requested here because
    /// the EventCallback's receiver re-renders after it returns.
    /// </summary>
    private Task SetMobileSidebarOpen(bool open)
    {
        _mobileSidebarOpen = open;
        return Task.CompletedTask;
    }

    private Task SetSidebarCollapsed(bool collapsed)
    {
        _sidebarCollapsed = collapsed;
        return Task.CompletedTask;
    }

    public void Dispose() => OutboxBadge.OnChange -= OnBadgeChanged;
}
