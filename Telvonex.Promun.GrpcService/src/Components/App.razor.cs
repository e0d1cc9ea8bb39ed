/*
 * Builds the root HTML document for the server-side Blazor app. The head loads font and utility
 * stylesheets plus a head outlet. The body hosts the routed page content, a reconnect overlay and
 * the scripts that boot the Blazor circuit. The head outlet and the router both run in interactive
 * server mode, so head content set by pages and navigation update over the live connection.
 */
using Telvonex.Axiom.Components.Feedback;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace Telvonex.Dalrofen.GrpcService.Components;

public class App : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Each frame gets a fixed literal sequence number for render diffing, so keep new numbers
        // distinct and in source order when inserting frames.
        builder.AddMarkupContent(0, "<!DOCTYPE html>\r\n");
        builder.OpenElement(1, "html");
        builder.AddAttribute(2, "lang", "en");

        builder.OpenElement(3, "head");
        builder.AddMarkupContent(4, "<meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">\r\n    ");
        builder.AddMarkupContent(5, "<title>Telvonex Promun - SDK Configuration Manager</title>\r\n    <base href=\"/\">\r\n    <link href=\"_content/Telvonex.Axiom/fonts/phosphor/regular/style.css\" rel=\"stylesheet\">\r\n    <link href=\"_content/Telvonex.Axiom/fonts/phosphor/fill/style.css\" rel=\"stylesheet\">\r\n    <link href=\"_content/Telvonex.Axiom/css/axiom.utilities.css\" rel=\"stylesheet\">\r\n    <link href=\"app.css\" rel=\"stylesheet\">\r\n    ");
        builder.OpenComponent<HeadOutlet>(6);
        builder.AddComponentRenderMode(RenderMode.InteractiveServer);
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(7, "\r\n");

        builder.OpenElement(8, "body");
        builder.AddAttribute(9, "class", "bg-surface text-text font-sans antialiased");
        builder.OpenComponent<Routes>(10);
        builder.AddComponentRenderMode(RenderMode.InteractiveServer);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\r\n\r\n    ");

        // The overlay is rendered without prerendering so it only appears once the circuit exists.
        builder.OpenComponent<ReconnectOverlay>(12);
        builder.AddComponentRenderMode(new InteractiveServerRenderMode(prerender: false));
        builder.CloseComponent();

        // With autostart set to false, Blazor does not boot with its defaults; the inline script
        // that follows starts it instead, and it must come after the blazor.server.js tag so the
        // Blazor object exists.
        builder.AddMarkupContent(13, "\r\n\r\n    <script src=\"js/app.js\"></script>\r\n    <script src=\"_framework/blazor.server.js\" autostart=\"false\"></script>\r\n    ");
        // With 15 retries every 2000 ms, the client keeps trying to reconnect for about 30 seconds
        // before it gives up.
        builder.AddMarkupContent(14, "<script>\r\n        Blazor.start({\r\n            reconnectionOptions: {\r\n                maxRetries: 15,\r\n                retryIntervalMilliseconds: 2000\r\n            }\r\n        });\r\n    </script>");
        builder.CloseElement();

        builder.CloseElement();
    }
}
