/*
 * Renders the financial period settings page: a title, a header, a WarningBanner and a
 * ConfigSection, with the last two both set to the FinancialPeriod module. ConfigSection reports
 * messages through OnToast and OnError, which become success and error toasts. It hands its loaded
 * settings back through OnConfigsLoaded, and HandleConfigsLoaded stores them in _configs and
 * re-renders so the WarningBanner receives them. Nothing here wraps the content in a ModuleHeader,
 * and FinancialPeriod is not among the entries on the modules list page.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/financial-period")]
public class FinancialPeriodSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = default!;

    /// <summary>
    /// Stays empty until ConfigSection calls back, so the banner's first render receives an empty
    /// list.
    /// </summary>
    private List<SdkConfig> _configs = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(2, "Financial Period - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Financial Period");
        builder.AddComponentParameter(6, "Description", "Year-end month and closed period tracking");
        builder.AddComponentParameter(7, "Icon", "calendar-blank");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();

        builder.AddMarkupContent(9, "\n\n");

        builder.OpenComponent<WarningBanner>(10);
        builder.AddComponentParameter(11, "Module", "FinancialPeriod");
        builder.AddComponentParameter(12, "Configs", _configs);
        builder.CloseComponent();

        builder.AddMarkupContent(13, "\n\n");

        builder.OpenComponent<ConfigSection>(14);
        builder.AddComponentParameter(15, "Module", "FinancialPeriod");
        builder.AddComponentParameter(16, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
        builder.AddComponentParameter(17, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
        builder.AddComponentParameter(18, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
        builder.CloseComponent();
    }

    private void Notify(string msg) => Toast.Success(msg, 5000);
    private void NotifyError(string msg) => Toast.Error(msg, 5000);

    /// <summary>
    /// Keeps the list reference ConfigSection passed in, then requests a render so that the banner
    /// receives the loaded settings.
    /// </summary>
    private void HandleConfigsLoaded(List<SdkConfig> configs)
    {
        _configs = configs;
        StateHasChanged();
    }
}
