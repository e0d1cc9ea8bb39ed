/*
 * Renders a card that shows this service's update state and lets an operator trigger a check or an
 * install. On initialization RefreshAsync loads an UpdateStatusView from the injected
 * IUpdateActions into _status. BuildRenderTree then draws a Card whose header holds a Check now
 * button and whose body branches on that status. Both button handlers set the shared _busy flag,
 * call the matching IUpdateActions method, report its result as a toast and reload the status, and
 * the card re-renders when each handler finishes. Until a load succeeds, the body shows only a
 * placeholder.
 */
using System.Runtime.CompilerServices;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Windows.Host.Updates;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>
/// Markup is built in code, and each builder call carries a hard-coded sequence number that the
/// renderer uses to match frames between renders. Keep the numbers at existing call sites fixed and
/// give any new call an unused number; the card uses 0–2 and 14, the header 3–13 and the body
/// 15–99.
/// </summary>
public class UpdateStatusCard : ComponentBase
{
    /// <summary>
    /// Set by dependency injection before OnInitializedAsync runs, so the null! initializer is not
    /// what the handlers see.
    /// </summary>
    [Inject] private IToastService Toast { get; set; } = null!;
    [Inject] private IUpdateActions UpdateActions { get; set; } = null!;

    /// <summary>
    /// Null until the first successful RefreshAsync. A failed refresh keeps the previous value, so
    /// the card can show older data next to an error toast.
    /// </summary>
    private UpdateStatusView? _status;
    /// <summary>
    /// Shared by both actions: Check now shows as loading and Install now is disabled while either
    /// handler is running.
    /// </summary>
    private bool _busy;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Card>(0);
        builder.AddComponentParameter(1, "Class", "mb-6");
        // Header and Body are fragments that Card invokes during its own render, so BuildHeader
        // and BuildBody read _busy and _status as they are at that moment.
        builder.AddAttribute(2, "Header", (RenderFragment)BuildHeader);
        builder.AddAttribute(14, "Body", (RenderFragment)BuildBody);
        builder.CloseComponent();
    }

    private void BuildHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "flex items-center justify-between gap-2");
        builder.AddMarkupContent(5,
            "<div><h2 class=\"text-base font-semibold text-text\">Software updates</h2>\n" +
            "<p class=\"mt-1 text-xs text-text-muted\">Approved version for this service, and its install state.</p></div>\n");
        builder.OpenComponent<Button>(6);
        builder.AddComponentParameter(7, "Variant", Button.ButtonVariant.Secondary);
        builder.AddComponentParameter(8, "Size", Button.ButtonSize.Sm);
        builder.AddComponentParameter(9, "LeadingIcon", "arrows-clockwise");
        // Passing this as the receiver makes the component re-render around the handler, which is
        // how the Loading state and the refreshed status become visible.
        builder.AddComponentParameter(10, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(CheckNowAsync)));
        builder.AddComponentParameter(11, "Loading", _busy);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)(content => content.AddContent(13, "Check now")));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildBody(RenderTreeBuilder builder)
    {
        // Early return: with no status, none of the alerts and no details list are drawn.
        if (_status is null)
        {
            builder.AddMarkupContent(15, "<div class=\"h-20 animate-pulse rounded-md bg-surface-sunken\"></div>");
            return;
        }

        // IsStaged is a state of its own, not IsActionable with conditional labels — unlike
        // UpdateRequired these must install on their own, so an Install-now button would be
        // misleading.
        if (_status.IsStaged)
        {
            builder.OpenComponent<Alert>(16);
            builder.AddComponentParameter(17, "Variant", Alert.AlertVariant.Info);
            builder.AddComponentParameter(18, "Title", $"Version {_status.PendingVersion} is ready to install");
            builder.AddComponentParameter(19, "Class", "mb-4");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(21, "\nThe update task installs it within 15 minutes, and the service restarts as part of that.\n");
                // True only when PendingStagedAt is set and more than an hour old, so FormatUtc
                // below gets a value and prints a time rather than "never".
                if (IsStagedTooLong)
                {
                    content.OpenElement(22, "span");
                    content.AddAttribute(23, "class", "font-semibold");
                    content.AddMarkupContent(24, "\nIt has been waiting since ");
                    content.AddContent(25, FormatUtc(_status!.PendingStagedAt));
                    content.AddMarkupContent(26, " — far longer than expected.\nCheck that the \"Promun gRPC Update Applier\" scheduled task exists and is enabled.\n");
                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
        else if (_status.IsActionable)
        {
            builder.OpenComponent<Alert>(27);
            // Only UpdateRequired gets the warning style. RollbackRequired and available updates
            // share the info style, and only the title and button label tell a rollback apart.
            builder.AddComponentParameter(28, "Variant", _status.Status == "UpdateRequired" ? Alert.AlertVariant.Warning : Alert.AlertVariant.Info);
            builder.AddComponentParameter(29, "Title", ActionableTitle);
            builder.AddComponentParameter(30, "Class", "mb-4");
            builder.AddAttribute(31, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(32, "p");
                content.AddAttribute(33, "class", "text-xs");
                content.AddMarkupContent(34, "\nInstalling stops and restarts the service, so callers reading or writing Promun get a dropped call.\n");
                // A hold reason is appended to the paragraph and also disables the button below,
                // so the operator sees why the action is unavailable.
                if (_status!.HoldReason != null)
                {
                    content.OpenElement(35, "span");
                    content.AddContent(36, " Not possible right now: ");
                    content.AddContent(37, _status.HoldReason);
                    content.AddContent(38, ".");
                    content.CloseElement();
                }
                content.CloseElement();
                content.AddMarkupContent(39, "\n");
                content.OpenElement(40, "div");
                content.AddAttribute(41, "class", "mt-3");
                content.OpenComponent<Button>(42);
                content.AddComponentParameter(43, "Variant", Button.ButtonVariant.Primary);
                content.AddComponentParameter(44, "Size", Button.ButtonSize.Sm);
                content.AddComponentParameter(45, "LeadingIcon", "download-simple");
                // Disabled while either action is running or while a hold reason exists.
                content.AddComponentParameter(46, "Disabled", _busy || _status.HoldReason != null);
                content.AddComponentParameter(47, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(ApplyNowAsync)));
                // Shows "Roll back now" only for RollbackRequired; every other actionable status
                // reads "Install now".
                content.AddAttribute(48, "ChildContent", (RenderFragment)(label =>
                    label.AddContent(49, _status.Status == "RollbackRequired" ? "Roll back now" : "Install now")));
                content.CloseComponent();
                content.CloseElement();
            }));
            builder.CloseComponent();
        }

        // Drawn for every loaded status, staged or not, below any alert rendered above.
        builder.OpenElement(50, "dl");
        builder.AddAttribute(51, "class", "grid grid-cols-1 gap-x-6 gap-y-2 text-sm sm:grid-cols-2");

        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "flex justify-between sm:block");
        builder.AddMarkupContent(54, "<dt class=\"text-xs text-text-muted\">Running version</dt>\n");
        builder.OpenElement(55, "dd");
        builder.AddAttribute(56, "class", "font-medium text-text");
        // A null running version displays as "unknown". Channel below is written as-is.
        builder.AddContent(57, _status.RunningVersion ?? "unknown");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(58, "\n");

        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "class", "flex justify-between sm:block");
        builder.AddMarkupContent(61, "<dt class=\"text-xs text-text-muted\">Channel</dt>\n");
        builder.OpenElement(62, "dd");
        builder.AddAttribute(63, "class", "font-medium text-text");
        builder.AddContent(64, _status.Channel);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(65, "\n");

        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "flex justify-between sm:block");
        builder.AddMarkupContent(68, "<dt class=\"text-xs text-text-muted\">Status</dt>\n");
        builder.OpenElement(69, "dd");
        builder.AddAttribute(70, "class", "font-medium text-text");
        builder.AddContent(71, StatusText);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(72, "\n");

        builder.OpenElement(73, "div");
        builder.AddAttribute(74, "class", "flex justify-between sm:block");
        builder.AddMarkupContent(75, "<dt class=\"text-xs text-text-muted\">Last checked</dt>\n");
        builder.OpenElement(76, "dd");
        builder.AddAttribute(77, "class", "font-medium text-text");
        // Shows "never" when CheckedAt is null.
        builder.AddContent(78, FormatUtc(_status.CheckedAt));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(79, "\n");

        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "flex justify-between sm:block");
        builder.AddMarkupContent(82, "<dt class=\"text-xs text-text-muted\">Automatic install</dt>\n");
        builder.OpenElement(83, "dd");
        builder.AddAttribute(84, "class", "font-medium text-text");
        // A boolean with two fixed texts; Off tells the operator that installs happen only through
        // this card's button.
        builder.AddContent(85, _status.AutoApply ? "On" : "Off — an administrator installs updates here");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        // Independent of the branches above, so a failure alert can appear together with a staged
        // or actionable alert.
        if (_status.LastFailure != null)
        {
            builder.OpenComponent<Alert>(86);
            builder.AddComponentParameter(87, "Variant", Alert.AlertVariant.Danger);
            builder.AddComponentParameter(88, "Title", "The last update attempt failed");
            builder.AddComponentParameter(89, "Class", "mt-4");
            builder.AddAttribute(90, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(91, "div");
                content.AddAttribute(92, "class", "text-xs");
                content.AddContent(93, _status!.LastFailure);
                content.CloseElement();
                content.AddMarkupContent(94, "\n");
                content.OpenElement(95, "div");
                content.AddAttribute(96, "class", "mt-1 text-xs text-text-muted");
                content.AddContent(97, "Attempted ");
                content.AddContent(98, FormatUtc(_status.LastAttemptAt));
                content.AddContent(99, ".");
                content.CloseElement();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Example: staged at 10:00 UTC and read at 11:30 UTC gives 1.5 hours, which exceeds the limit.
    /// Exactly one hour does not count, because the comparison is strict. A null status or a null
    /// PendingStagedAt yields false.
    /// </summary>
    private bool IsStagedTooLong =>
        _status?.PendingStagedAt is { } stagedAt && DateTimeOffset.UtcNow - stagedAt > TimeSpan.FromHours(1);

    /// <summary>
    /// A null status falls through to the default arm. The default arm also covers UpdateAvailable
    /// and any other string.
    /// </summary>
    private string ActionableTitle => _status?.Status switch
    {
        "UpdateRequired" => $"Version {_status.AvailableVersion} is required",
        "RollbackRequired" => $"This service must roll back to version {_status.AvailableVersion}",
        _ => $"Version {_status?.AvailableVersion} is available",
    };

    /// <summary>
    /// Turns the raw status string into display text; null and any unrecognized value show "Not
    /// checked yet".
    /// </summary>
    private string StatusText => _status?.Status switch
    {
        "Current" => "Up to date",
        "UpdateAvailable" => "Update available",
        "UpdateRequired" => "Update required",
        "RollbackRequired" => "Rollback required",
        "NoPolicy" => "No approved version published yet",
        _ => "Not checked yet",
    };

    /// <summary>
    /// Loads the status once on initialization. Later refreshes happen only after one of the button
    /// actions.
    /// </summary>
    protected override async Task OnInitializedAsync() => await RefreshAsync();

    private async Task RefreshAsync()
    {
        // Any exception becomes an error toast instead of propagating, so a failed load leaves the
        // page rendered with its previous status or the placeholder.
        try
        {
            _status = await UpdateActions.GetStatusAsync();
        }
        catch (Exception ex)
        {
            Toast.Error($"Could not read update status: {ex.Message}");
        }
    }

    private async Task CheckNowAsync()
    {
        // Set before the first await, so the render that happens when the handler yields already
        // shows the busy state.
        _busy = true;
        try
        {
            var result = await UpdateActions.CheckNowAsync();
            // Status is reloaded after both success and failure results. If CheckNowAsync throws,
            // the toast and reload are skipped and the exception propagates after the finally
            // block.
            if (result.Success) { Toast.Success(result.Message); } else { Toast.Error(result.Message); }
            await RefreshAsync();
        }
        finally
        {
            // Reset in finally so that an exception cannot leave both buttons stuck in the busy
            // state.
            _busy = false;
        }
    }

    private async Task ApplyNowAsync()
    {
        _busy = true;
        try
        {
            // Same flow as CheckNowAsync. The install button that calls this is rendered only for
            // actionable, non-staged statuses, and it is disabled while a hold reason exists.
            var result = await UpdateActions.ApplyNowAsync();
            if (result.Success) { Toast.Success(result.Message); } else { Toast.Error(result.Message); }
            await RefreshAsync();
        }
        finally
        {
            _busy = false;
        }
    }

    /// <summary>
    /// Converts the value to the local time zone of the process hosting the component, then formats
    /// it to the minute as yyyy-MM-dd HH:mm. A null value yields "never".
    /// </summary>
    private static string FormatUtc(DateTimeOffset? value)
        => value is { } v ? v.ToLocalTime().ToString("yyyy-MM-dd HH:mm") : "never";
}
