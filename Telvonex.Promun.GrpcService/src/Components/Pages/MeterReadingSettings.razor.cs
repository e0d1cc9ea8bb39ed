/*
 * Renders the meter reading settings page at the route the modules list page links to for
 * MeterReading. The page title and header come first. They are followed by a ModuleHeader for
 * MeterReading whose child content holds a WarningBanner and a ConfigSection for the same module.
 * Messages from both the header and ConfigSection are shown as success or error toasts. When
 * ConfigSection reports its loaded settings, HandleConfigsLoaded stores them in _configs and
 * re-renders so the banner can use them.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/meter-reading")]
public class MeterReadingSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = default!;

    /// <summary>
    /// Holds the settings ConfigSection last reported; it is empty before the first callback.
    /// </summary>
    private List<SdkConfig> _configs = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(2, "Meter Reading - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Meter Reading");
        builder.AddComponentParameter(6, "Description", "Reading validation and customer-specific logic");
        builder.AddComponentParameter(7, "Icon", "gauge");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();

        builder.AddMarkupContent(9, "\n\n");

        builder.OpenComponent<ModuleHeader>(10);
        // Matches the MeterReading entry on the modules list page, whose gate key is
        // Features.Modules.MeterReading.
        builder.AddComponentParameter(11, "ModuleName", "MeterReading");
        builder.AddComponentParameter(12, "Description", "The meter reading module ingests readings and computes consumption.");
        builder.AddComponentParameter(13, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
        builder.AddComponentParameter(14, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
        // _configs is read when this fragment executes, not when it is created, so each re-render
        // passes the banner the current list.
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<WarningBanner>(16);
            content.AddComponentParameter(17, "Module", "MeterReading");
            content.AddComponentParameter(18, "Configs", _configs);
            content.CloseComponent();

            content.AddMarkupContent(19, "\n    ");

            content.OpenComponent<ConfigSection>(20);
            content.AddComponentParameter(21, "Module", "MeterReading");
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
    /// Invoked through OnConfigsLoaded; replacing the reference and calling StateHasChanged makes
    /// the WarningBanner render against the loaded settings.
    /// </summary>
    private void HandleConfigsLoaded(List<SdkConfig> configs)
    {
        _configs = configs;
        StateHasChanged();
    }
}
