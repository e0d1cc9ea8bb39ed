/*
 * Holds what a parent passes to the receipting configuration panel and maps each finding's
 * severity to how it is displayed. The panel fetches nothing itself. Refreshing only raises
 * OnRefresh, so the parent must supply the new Report, Error and Loading values.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>
/// The operator's view of whether Dalrofen is set up for what the bridge does with receipts, checked again on demand.
/// It changes neither Dalrofen nor the bridge's settings; each finding says where to make the change.
/// </summary>
public partial class DalrofenConfigurationPanel : ComponentBase
{
    /// <summary>
    /// Null until the parent has a report to give.
    /// </summary>
    [Parameter] public ReceiptingConfigurationReport? Report { get; set; }

    /// <summary>Why the check could not be made — shown instead of the findings when set.</summary>
    [Parameter] public string? Error { get; set; }

    [Parameter] public bool Loading { get; set; }

    [Parameter] public EventCallback OnRefresh { get; set; }

    /// <summary>
    /// Awaits the parent's handler; when no handler is bound, invoking the EventCallback completes
    /// without doing anything.
    /// </summary>
    private Task RefreshAsync() => OnRefresh.InvokeAsync();

    /// <summary>
    /// Critical and Warning each get their own variant, and any other severity value falls back to
    /// Info; the two helpers below share that fallback.
    /// </summary>
    private static Badge.BadgeVariant BadgeFor(ConfigurationSeverity severity) => severity switch
    {
        ConfigurationSeverity.Critical => Badge.BadgeVariant.Danger,
        ConfigurationSeverity.Warning => Badge.BadgeVariant.Warning,
        _ => Badge.BadgeVariant.Info
    };

    private static string LabelFor(ConfigurationSeverity severity) => severity switch
    {
        ConfigurationSeverity.Critical => "Action needed",
        ConfigurationSeverity.Warning => "Warning",
        _ => "Info"
    };

    /// <summary>
    /// Only Critical and Warning get a coloured left border; other severities get an empty class,
    /// so the card keeps its default look.
    /// </summary>
    private static string CardClass(ConfigurationSeverity severity) => severity switch
    {
        ConfigurationSeverity.Critical => "border-l-2 border-l-danger",
        ConfigurationSeverity.Warning => "border-l-2 border-l-warning",
        _ => string.Empty
    };
}
