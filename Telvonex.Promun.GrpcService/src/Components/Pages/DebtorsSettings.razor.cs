/*
 * Renders the debtors admin page: a page title, a page header, and a module header that holds a
 * warning banner and a config section. The config section hands its loaded configurations back
 * through a callback. That callback stores them and re-renders, so the banner gets the new list.
 * Success and error messages raised by the child components are shown as toasts.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/debtors")]
public class DebtorsSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = default!;

    /// <summary>
    /// Starts as an empty list so the banner gets a non-null list before any configs arrive.
    /// HandleConfigsLoaded replaces the whole reference rather than editing its contents.
    /// </summary>
    private List<SdkConfig> _configs = new();

    /// <summary>
    /// Sequence numbers are fixed literals at each call site. They must stay unique and unchanged
    /// between renders, because Blazor's diffing matches frames by them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.AddContent(2, "Debtors - Telvonex Dalrofen Admin");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Debtors");
        builder.AddComponentParameter(6, "Description", "Payment terms, email, statements, and late fees");
        builder.AddComponentParameter(7, "Icon", "wallet");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");

        builder.OpenComponent<ModuleHeader>(10);
        builder.AddComponentParameter(11, "ModuleName", "Debtors");
        builder.AddComponentParameter(12, "Description", "The debtors module manages customer accounts, statements, and collections.");
        builder.AddComponentParameter(13, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
        builder.AddComponentParameter(14, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<WarningBanner>(16);
            content.AddComponentParameter(17, "Module", "Debtors");
            // Passes whichever list reference is current at render time, so the banner sees loaded
            // configs only after a re-render.
            content.AddComponentParameter(18, "Configs", _configs);
            content.CloseComponent();
            content.AddMarkupContent(19, "\r\n    ");

            content.OpenComponent<ConfigSection>(20);
            content.AddComponentParameter(21, "Module", "Debtors");
            content.AddComponentParameter(22, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
            content.AddComponentParameter(23, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
            // This wires the only path by which _configs is ever filled.
            content.AddComponentParameter(24, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void Notify(string msg)
    {
        Toast.Success(msg, 5000);
    }

    private void NotifyError(string msg)
    {
        Toast.Error(msg, 5000);
    }

    private void HandleConfigsLoaded(List<SdkConfig> configs)
    {
        _configs = configs;
        // Queues a re-render so the banner is rebuilt with the new list.
        StateHasChanged();
    }
}
