using Telvonex.Axiom.Components.Feedback;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Settings page for the Analytics module. Hosts the module's Enable/Disable gate.
/// </summary>
public partial class AnalyticsSettings : ComponentBase
{
    [Inject] private IToastService Toast { get; set; } = null!;

    /// <summary>
    /// Bound to the card's OnToast and OnError callbacks; both toasts stay for five seconds.
    /// </summary>
    private void Notify(string msg) => Toast.Success(msg, durationMs: 5000);
    private void NotifyError(string msg) => Toast.Error(msg, durationMs: 5000);
}
