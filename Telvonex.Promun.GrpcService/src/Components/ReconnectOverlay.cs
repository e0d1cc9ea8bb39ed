using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Dalrofen.GrpcService.Components;

/// <summary>
/// The circuit's reconnect overlay: Blazor shows it through the components-reconnect-show / -failed / -rejected
/// classes it puts on #components-reconnect-modal (styled in app.css).
/// </summary>
public class ReconnectOverlay : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0,
            "<div id=\"components-reconnect-modal\" class=\"reconnect-overlay\">"
            + "<div class=\"reconnect-box\">"
            + "<p class=\"reconnect-show\">Connection lost. Reconnecting…</p>"
            + "<p class=\"reconnect-failed\">Could not reconnect. <a href=\"\" onclick=\"location.reload(); return false;\">Reload the page</a>.</p>"
            + "<p class=\"reconnect-rejected\">The server restarted. <a href=\"\" onclick=\"location.reload(); return false;\">Reload the page</a>.</p>"
            + "</div></div>");
    }
}
