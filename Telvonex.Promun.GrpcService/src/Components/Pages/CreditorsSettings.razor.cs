/*
 * Renders the creditors admin page at /admin/creditors: a browser title, a page header, and a
 * module header that wraps a warning banner and a configuration section. The configuration section
 * loads the settings and hands them back through OnConfigsLoaded. The page keeps that list and
 * re-renders so the banner sees it. Success and error messages from the header and section are
 * shown as toasts.
 */
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/creditors")]
public class CreditorsSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = default!;

    /// <summary>
    /// Starts empty, so the warning banner first renders with no configs until the configuration
    /// section reports its list.
    /// </summary>
    private List<SdkConfig> _configs = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The integer arguments are Blazor sequence numbers used to diff one render against the
        // next. They stay fixed per call site and distinct within this method, so a new element
        // needs a new number rather than reusing one.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.AddContent(2, "Creditors - Telvonex Promun Admin");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Creditors");
        builder.AddComponentParameter(6, "Description", "Payment terms, purchase orders, and tolerance settings");
        builder.AddComponentParameter(7, "Icon", "bank");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");

        builder.OpenComponent<ModuleHeader>(10);
        builder.AddComponentParameter(11, "ModuleName", "Creditors");
        builder.AddComponentParameter(12, "Description", "The creditors module manages supplier invoices, batches, and tolerances.");
        // Both callbacks are bound to this component, so a child passes only the message text and
        // the page chooses a success or error toast.
        builder.AddComponentParameter(13, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
        builder.AddComponentParameter(14, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<WarningBanner>(16);
            content.AddComponentParameter(17, "Module", "Creditors");
            content.AddComponentParameter(18, "Configs", _configs);
            content.CloseComponent();
            content.AddMarkupContent(19, "\r\n    ");

            content.OpenComponent<ConfigSection>(20);
            content.AddComponentParameter(21, "Module", "Creditors");
            content.AddComponentParameter(22, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
            content.AddComponentParameter(23, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
            content.AddComponentParameter(24, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Notify(string msg) => Toast.Success(msg, 5000);
    private void NotifyError(string msg) => Toast.Error(msg, 5000);

    /// <summary>
    /// Keeps the list it is given rather than copying it, then asks for a re-render so
    /// WarningBanner receives the new Configs value.
    /// </summary>
    private void HandleConfigsLoaded(List<SdkConfig> configs)
    {
        _configs = configs;
        StateHasChanged();
    }
}
