/*
 * Admin page at /admin/system for the System module's configuration. ConfigSection does the
 * loading and editing and reports back through three callbacks. Two of them turn messages into
 * success or error toasts, and the third hands over the loaded configs. Those configs are kept in
 * a field and passed to WarningBanner, which starts with an empty list and gets the loaded one on
 * the next render.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/system")]
public class SystemSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = null!;

    /// <summary>
    /// Starts empty so WarningBanner has a non-null list before ConfigSection reports anything.
    /// </summary>
    private List<SdkConfig> _configs = [];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent",
            (RenderFragment)(title => title.AddContent(2, "System Settings - Telvonex Promun Admin")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "System Settings");
        builder.AddComponentParameter(6, "Description", "Core system configuration including timezone, currency, and database timeouts");
        builder.AddComponentParameter(7, "Icon", "hard-drives");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");

        builder.OpenComponent<WarningBanner>(10);
        builder.AddComponentParameter(11, "Module", "System");
        builder.AddComponentParameter(12, "Configs", _configs);
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n\r\n");

        builder.OpenComponent<ConfigSection>(14);
        builder.AddComponentParameter(15, "Module", "System");
        builder.AddComponentParameter(16, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
        builder.AddComponentParameter(17, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
        // ConfigSection supplies the list, and HandleConfigsLoaded stores it for WarningBanner.
        builder.AddComponentParameter(18, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
        builder.CloseComponent();
    }

    /// <summary>
    /// Both toast helpers pass the same 5_000 duration argument.
    /// </summary>
    private void Notify(string msg) => Toast.Success(msg, 5_000);
    private void NotifyError(string msg) => Toast.Error(msg, 5_000);

    /// <summary>
    /// Keeps the reference it is given, then requests a render so WarningBanner is rebuilt with the
    /// loaded list.
    /// </summary>
    private void HandleConfigsLoaded(List<SdkConfig> configs)
    {
        _configs = configs;
        StateHasChanged();
    }
}
