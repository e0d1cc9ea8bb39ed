/*
 * Defines the app's router, which discovers routable components in the assembly that contains
 * Program. A matched route renders through RouteView with MainLayout as its default layout. An
 * unmatched route shows a not-found page header inside the same layout.
 */
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace Telvonex.Dalrofen.GrpcService.Components;

public class Routes : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Router>(0);
        builder.AddComponentParameter(1, nameof(Router.AppAssembly), typeof(Program).Assembly);
        builder.AddComponentParameter(2, nameof(Router.Found), (RenderFragment<Microsoft.AspNetCore.Components.RouteData>)RenderFound);
        // The numbers skip 3–5 here because the found fragment uses them, and the not-found
        // fragment continues from 7.
        builder.AddComponentParameter(6, nameof(Router.NotFound), (RenderFragment)RenderNotFound);
        builder.CloseComponent();
    }

    private static RenderFragment RenderFound(Microsoft.AspNetCore.Components.RouteData routeData) => found =>
    {
        found.OpenComponent<RouteView>(3);
        found.AddComponentParameter(4, nameof(RouteView.RouteData), routeData);
        // MainLayout applies only to pages that do not declare their own layout.
        found.AddComponentParameter(5, nameof(RouteView.DefaultLayout), typeof(MainLayout));
        found.CloseComponent();
    };

    private static void RenderNotFound(RenderTreeBuilder notFound)
    {
        notFound.OpenComponent<LayoutView>(7);
        notFound.AddComponentParameter(8, nameof(LayoutView.Layout), typeof(MainLayout));
        // The header parameters are passed by string name rather than nameof, so renaming them on
        // the header component is not caught at compile time.
        notFound.AddComponentParameter(9, nameof(LayoutView.ChildContent), (RenderFragment)(content =>
        {
            content.OpenComponent<PageHeader>(10);
            content.AddComponentParameter(11, "Title", "Not found");
            content.AddComponentParameter(12, "Description", "The page you requested does not exist.");
            content.AddComponentParameter(13, "Icon", "warning");
            content.CloseComponent();
        }));
        notFound.CloseComponent();
    }
}
