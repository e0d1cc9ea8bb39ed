/*
 * Renders an admin page that shows the state of the host's HTTPS certificate and lets an operator
 * refresh it, rotate it in-process, launch an elevated rotate script, or stop or restart the host.
 * Each action posts through one shared HttpClient to an admin API endpoint under the app's base
 * URI. The results land in private fields, and the hand-built render tree reads those fields on
 * every render. A successful rotate turns on a restart prompt, because its text says the new PFX
 * is only picked up on host start. Busy flags disable the matching button and show its spinner
 * while a request is in flight.
 */
using System.Net.Http.Json;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/certificates")]
public class Certificates : ComponentBase
{
    /// <summary>
    /// Shared by every read-only field that RenderReadOnlyField draws, so thumbprint, expiry and
    /// path all look alike.
    /// </summary>
    private const string ReadOnlyInputClass =
        "w-full h-9 rounded-md border border-border bg-surface-sunken px-2.5 " +
        "text-sm text-text-muted font-mono focus:outline-none";

    private const string FieldLabelClass =
        "block text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted mb-1";

    /// <summary>
    /// Styles a plain anchor to look like the small Button components beside it, since a download
    /// link is not a Button.
    /// </summary>
    private const string DownloadLinkClass =
        "inline-flex items-center gap-2 h-8 px-3 rounded-md border border-border bg-surface-raised " +
        "text-xs font-medium text-text hover:bg-border-muted transition-colors";

    /// <summary>
    /// One client serves every instance of this page. Each request builds an absolute URL from
    /// Nav.BaseUri, so no BaseAddress is needed.
    /// </summary>
    private static readonly HttpClient _http = new HttpClient();

    [Inject] private IDialogService Dialog { get; set; } = default!;
    [Inject] private NavigationManager Nav { get; set; } = default!;
    [Inject] private IWebHostEnvironment Env { get; set; } = default!;

    /// <summary>
    /// Stays null until a load succeeds. A later failed load keeps the previous value, because the
    /// catch in LoadAsync only sets the error text.
    /// </summary>
    private CertInfo? _certInfo;
    /// <summary>
    /// Starts true so the first render, before OnInitializedAsync finishes, shows Loading rather
    /// than the missing-certificate alert.
    /// </summary>
    private bool _isLoading = true;
    private bool _isRotating;
    private bool _isRotatingElevated;
    /// <summary>
    /// Set only after a successful rotate and never cleared here, so the restart prompt stays up
    /// for the life of the page.
    /// </summary>
    private bool _showRestartPrompt;
    /// <summary>
    /// Set when a restart is triggered and never reset, so both restart buttons stay disabled once
    /// the host has been told to go down.
    /// </summary>
    private bool _isRestarting;
    private string? _errorMessage;
    private string? _rotateWarning;
    private string? _elevatedSpawnMessage;

    /// <summary>
    /// Any cert with 30 days or fewer, including an expired one at zero or below, gets Warning. For
    /// example, 30 gives Warning and 31 gives Success.
    /// </summary>
    private Badge.BadgeVariant ExpiryBadgeVariant => _certInfo switch
    {
        null => Badge.BadgeVariant.Neutral,
        { DaysUntilExpiry: <= 30 } => Badge.BadgeVariant.Warning,
        _ => Badge.BadgeVariant.Success,
    };

    /// <summary>
    /// The order of the arms matters: the zero-or-less case must come before the 30-day case, or an
    /// expired cert would read "renews in -3d". For example, 12 gives "renews in 12d" and 90 gives
    /// "valid 90d".
    /// </summary>
    private string ExpiryLabel => _certInfo switch
    {
        null => "unknown",
        { DaysUntilExpiry: <= 0 } => "expired",
        { DaysUntilExpiry: <= 30 } => $"renews in {_certInfo.DaysUntilExpiry}d",
        _ => $"valid {_certInfo.DaysUntilExpiry}d",
    };

    protected override async Task OnInitializedAsync()
    {
        await LoadAsync();
    }

    private async Task LoadAsync()
    {
        // Clears the old error and forces a render first, so the spinner shows while the request
        // is pending.
        _isLoading = true;
        _errorMessage = null;
        StateHasChanged();
        try
        {
            var baseUri = Nav.BaseUri.TrimEnd('/');
            // GetFromJsonAsync throws on a non-success status, so the catch below handles bad HTTP
            // status, network failures and malformed JSON the same way.
            _certInfo = await _http.GetFromJsonAsync<CertInfo>(baseUri + "/admin/api/certificates");
        }
        catch (Exception ex)
        {
            _errorMessage = "Failed to read certificate info: " + ex.Message;
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Also called from the Rotate button. On failure it returns early, which skips the reload and
    /// the restart prompt, but the finally block still clears the busy flag.
    /// </summary>
    private async Task RotateAsync()
    {
        _isRotating = true;
        _errorMessage = null;
        _rotateWarning = null;
        StateHasChanged();
        try
        {
            var baseUri = Nav.BaseUri.TrimEnd('/');
            var response = await _http.PostAsync(baseUri + "/admin/api/certificates/rotate", null);
            // The response body is read as text and put in the message, so whatever the server
            // returns on failure is shown to the operator.
            if (!response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync();
                _errorMessage = $"Rotate failed ({(int)response.StatusCode}): {body}";
                return;
            }

            var result = await response.Content.ReadFromJsonAsync<RotateResult>();
            // The result can be null if the body is JSON null; the null-conditional check then
            // simply leaves the warning unset.
            if (!string.IsNullOrWhiteSpace(result?.Warning))
            {
                _rotateWarning = result.Warning;
            }

            // LoadAsync swallows its own errors, so the restart prompt is shown even if the reload
            // fails. In that case the reload error replaces any earlier message.
            await LoadAsync();
            _showRestartPrompt = true;
        }
        catch (Exception ex)
        {
            _errorMessage = "Rotate failed: " + ex.Message;
        }
        finally
        {
            _isRotating = false;
        }
    }

    private async Task ConfirmRotateElevatedAsync()
    {
        // The dialog text differs by environment, but the request sent afterwards is the same in
        // both.
        var isDevelopment = Env.IsDevelopment();
        var confirmed = await Dialog.Confirm(
            "Rotate the certificate (elevated) and restart the service?",
            isDevelopment
                ? "Spawns Rotate-Certificate.ps1 in a new process. A UAC prompt will appear on your desktop — accept it. The script regenerates the PFX, installs the public cert into LocalMachine\\Root, and then exits. Restart the dev host yourself afterwards (the dev service isn't SCM-registered)."
                : "Spawns Rotate-Certificate.ps1. In production the service runs in Session 0 with no interactive desktop, so the UAC prompt can't be shown — if the service isn't already elevated this will silently no-op. The safe path in prod is to run Rotate-Certificate.ps1 from an Administrator PowerShell on the server console, where it'll rotate the cert and run Restart-Service TelvonexPromunGrpcService.",
            "Rotate & Restart",
            "Cancel",
            Alert.AlertVariant.Danger);
        // Cancelling returns before any state is touched, so earlier messages stay on screen.
        if (!confirmed)
        {
            return;
        }

        // Clears every message, including those from an earlier in-process rotate, so stale alerts
        // don't sit beside the spawn result.
        _isRotatingElevated = true;
        _errorMessage = null;
        _rotateWarning = null;
        _elevatedSpawnMessage = null;
        StateHasChanged();
        try
        {
            var baseUri = Nav.BaseUri.TrimEnd('/');
            var response = await _http.PostAsync(baseUri + "/admin/api/certificates/rotate-elevated", null);
            if (!response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync();
                _errorMessage = $"Elevated rotate failed ({(int)response.StatusCode}): {body}";
                return;
            }

            var result = await response.Content.ReadFromJsonAsync<ElevatedSpawnResult>();
            // A null result or a null Message leaves the info alert hidden.
            _elevatedSpawnMessage = result?.Message;
        }
        catch (Exception ex)
        {
            _errorMessage = "Elevated rotate failed: " + ex.Message;
        }
        finally
        {
            _isRotatingElevated = false;
        }
    }

    private async Task ConfirmRestartAsync()
    {
        var isDevelopment = Env.IsDevelopment();
        // In development the title, body and confirm label all speak of stopping, matching the
        // "Stop Service" label the buttons use there.
        var confirmed = await Dialog.Confirm(
            isDevelopment ? "Stop the service?" : "Restart the service?",
            isDevelopment
                ? "The process will stop gracefully. Restart it from your terminal with: dotnet run --project src/Telvonex.Promun.GrpcService"
                : "The service will stop and Windows will restart it automatically. This page will reconnect in approximately 15 seconds.",
            isDevelopment ? "Stop" : "Restart",
            "Cancel",
            Alert.AlertVariant.Danger);
        if (confirmed)
        {
            await TriggerRestartAsync();
        }
    }

    private async Task TriggerRestartAsync()
    {
        // Rendering right away disables both restart buttons before the request goes out, which
        // guards against a second click.
        _isRestarting = true;
        StateHasChanged();
        try
        {
            var baseUri = Nav.BaseUri.TrimEnd('/');
            // The response is ignored; success and a dropped connection look the same to this
            // page.
            await _http.PostAsync(baseUri + "/admin/api/restart", null);
        }
        catch
        {
            // The service going down mid-request is the expected outcome.
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals at each call site, so Blazor's diff matches frames
    /// across renders. The conditional alert reserves 10 to 13 whether or not it renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, "HTTPS Certificate - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(2);
        builder.AddComponentParameter(3, "Title", "HTTPS Certificate");
        builder.AddComponentParameter(4, "Description", "Manage the self-signed certificate Kestrel uses for the gRPC TLS endpoint");
        builder.AddComponentParameter(5, "Icon", "shield-check");
        builder.AddComponentParameter(6, "Class", "mb-6");
        builder.CloseComponent();

        builder.OpenComponent<Card>(7);
        // Passed as method groups, so Card calls them on each render and they read the current
        // field values.
        builder.AddAttribute(8, "Header", (RenderFragment)RenderHeader);
        builder.AddAttribute(9, "Body", (RenderFragment)RenderBody);
        builder.CloseComponent();

        if (_showRestartPrompt)
        {
            builder.OpenComponent<Alert>(10);
            builder.AddComponentParameter(11, "Variant", Alert.AlertVariant.Warning);
            builder.AddComponentParameter(12, "Class", "mt-4");
            builder.AddAttribute(13, "ChildContent", (RenderFragment)RenderRestartPrompt);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// With no loaded certificate, exists is false and the header shows "not generated".
    /// </summary>
    private void RenderHeader(RenderTreeBuilder builder)
    {
        var exists = _certInfo?.Exists ?? false;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex items-center justify-between gap-3");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "flex items-center gap-2 min-w-0");
        builder.AddMarkupContent(4, "<strong class=\"text-sm text-text\">Current Certificate</strong>");
        // The two badge branches use different sequence numbers, 5 and 6, so switching between
        // them replaces the badge rather than patching it.
        if (exists)
        {
            RenderBadge(builder, 5, ExpiryBadgeVariant, ExpiryLabel);
        }
        else
        {
            RenderBadge(builder, 6, Badge.BadgeVariant.Neutral, "not generated");
        }
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "text-sm shrink-0");
        // Loading is checked first, so during a Refresh the header shows Loading even while old
        // cert data is still displayed.
        if (_isLoading)
        {
            RenderStatus(builder, 9, "text-text-muted", "circle-notch", " Loading...");
        }
        else if (exists)
        {
            RenderStatus(builder, 10, "text-success", "shield-check", " Present");
        }
        else
        {
            RenderStatus(builder, 11, "text-danger", "shield-warning", " Missing");
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Covers three cases. An existing cert shows its fields. A missing cert shows a danger alert
    /// once loading is done. A missing cert while loading shows nothing. The message alerts and
    /// buttons below render in every case.
    /// </summary>
    private void RenderBody(RenderTreeBuilder builder)
    {
        if (_certInfo?.Exists ?? false)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid gap-3 grid-cols-1 md:grid-cols-3");
            RenderReadOnlyField(builder, 2, null, "Thumbprint", _certInfo.Thumbprint);
            // The "u" format converts the DateTimeOffset to UTC and prints it as yyyy-MM-dd
            // HH:mm:ssZ.
            RenderReadOnlyField(builder, 3, null, "Expires", _certInfo.Expiry.ToString("u"));
            RenderReadOnlyField(builder, 4, null, "Days until expiry", _certInfo.DaysUntilExpiry.ToString());
            builder.CloseElement();

            if (!string.IsNullOrEmpty(_certInfo.Path))
            {
                RenderReadOnlyField(builder, 5, "mt-3", "PFX path", _certInfo.Path);
            }

            // Both flags are nullable, so only an explicit false triggers the warning. A field
            // absent from the JSON stays null and shows nothing.
            if (_certInfo.Elevated == false || _certInfo.TrustedRootInstalled == false)
            {
                RenderAlert(builder, 6, Alert.AlertVariant.Warning, "mt-3", RenderTrustWarning);
            }
        }
        else if (!_isLoading)
        {
            RenderAlert(builder, 7, Alert.AlertVariant.Danger, null, content =>
                content.AddMarkupContent(0,
                    "No certificate file present at the expected location. Click <strong>Rotate</strong> to generate " +
                    "one, or re-run the installer (it bootstraps a cert at install time)."));
        }

        if (!string.IsNullOrEmpty(_rotateWarning))
        {
            RenderAlert(builder, 8, Alert.AlertVariant.Warning, "mt-3", content =>
                content.AddContent(0, _rotateWarning));
        }

        if (!string.IsNullOrEmpty(_elevatedSpawnMessage))
        {
            RenderAlert(builder, 9, Alert.AlertVariant.Info, "mt-3", content =>
                content.AddContent(0, _elevatedSpawnMessage));
        }

        if (!string.IsNullOrEmpty(_errorMessage))
        {
            RenderAlert(builder, 10, Alert.AlertVariant.Danger, "mt-3", content =>
            {
                content.OpenElement(0, "span");
                content.AddAttribute(1, "class", "font-mono text-xs");
                content.AddContent(2, _errorMessage);
                content.CloseElement();
            });
        }

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "mt-4 flex flex-wrap items-center justify-end gap-2");

        // Refresh calls LoadAsync directly and is disabled while any load is running, including
        // the one a rotate triggers.
        RenderButton(builder, 13, Button.ButtonVariant.Secondary, _isLoading, LoadAsync,
            _isLoading ? "Loading..." : "Refresh");

        // A plain link with a root-relative href, so the browser fetches the .cer itself. The
        // download attribute suggests the saved file name.
        builder.OpenElement(14, "a");
        builder.AddAttribute(15, "class", DownloadLinkClass);
        builder.AddAttribute(16, "href", "/admin/api/certificates/public.cer");
        builder.AddAttribute(17, "download", "promun-grpc.cer");
        builder.OpenComponent<Icon>(18);
        builder.AddComponentParameter(19, "Name", "download-simple");
        builder.AddComponentParameter(20, "Size", 14);
        builder.CloseComponent();
        builder.AddContent(21, " Download public cert (.cer)");
        builder.CloseElement();

        RenderButton(builder, 22, Button.ButtonVariant.Primary, _isRotating, RotateAsync,
            _isRotating ? "Rotating..." : "Rotate Certificate");
        RenderButton(builder, 23, Button.ButtonVariant.Secondary, _isRotatingElevated, ConfirmRotateElevatedAsync,
            _isRotatingElevated ? "Spawning..." : "Run Admin Rotate Script");
        RenderButton(builder, 24, Button.ButtonVariant.Danger, _isRestarting, ConfirmRestartAsync,
            Env.IsDevelopment() ? "Stop Service" : "Restart Service");

        builder.CloseElement();

        builder.AddMarkupContent(25,
            "<div class=\"mt-3 text-xs text-text-muted\">Cross-machine clients need this public cert imported into their " +
            "<code class=\"font-mono\">LocalMachine\\Root</code> store:" +
            "<pre class=\"mt-1 rounded bg-surface-sunken p-2 font-mono text-xs\">Import-Certificate -CertStoreLocation Cert:\\LocalMachine\\Root -FilePath promun-grpc.cer</pre></div>");
    }

    /// <summary>
    /// Only reached when Elevated or TrustedRootInstalled is false. A false Elevated takes
    /// priority; otherwise the root-store message covers Elevated being true or null.
    /// </summary>
    private void RenderTrustWarning(RenderTreeBuilder builder)
    {
        if (_certInfo?.Elevated == false)
        {
            builder.AddMarkupContent(0,
                "<span>The service is running <strong>without Administrator</strong>. The PFX is in your user profile and the public cert is " +
                "<strong>not</strong> installed to <code class=\"font-mono\">LocalMachine\\Root</code> — cross-machine clients won't trust it " +
                "until you import the <code class=\"font-mono\">.cer</code> on each. Run elevated (or use the installer) for a machine-wide install.</span>");
        }
        else
        {
            builder.AddMarkupContent(1,
                "<span>The public cert was <strong>not</strong> installed to <code class=\"font-mono\">LocalMachine\\Root</code> on the last rotate " +
                "— cross-machine clients won't trust it until you import the <code class=\"font-mono\">.cer</code> manually.</span>");
        }
    }

    /// <summary>
    /// Shares _isRestarting and ConfirmRestartAsync with the button in the body, so both restart
    /// buttons disable together.
    /// </summary>
    private void RenderRestartPrompt(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex items-center justify-between gap-3 flex-wrap");
        builder.AddMarkupContent(2,
            "<div class=\"flex-1 min-w-0\"><strong>New certificate generated.</strong> " +
            "Kestrel only picks up the new PFX on host start — restart the service to switch over.</div>");
        RenderButton(builder, 3, Button.ButtonVariant.Danger, _isRestarting, ConfirmRestartAsync,
            Env.IsDevelopment() ? "Stop Service" : "Restart Service");
        builder.CloseElement();
    }

    /// <summary>
    /// OpenRegion gives the inner frames their own numbering scope. Callers pass one sequence
    /// number, and the inner numbers can restart at 0 in every helper.
    /// </summary>
    private static void RenderBadge(RenderTreeBuilder builder, int sequence, Badge.BadgeVariant variant, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<Badge>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        builder.AddComponentParameter(2, "Size", Badge.BadgeSize.Sm);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void RenderStatus(RenderTreeBuilder builder, int sequence, string colorClass, string icon, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "inline-flex items-center gap-1 " + colorClass);
        builder.OpenComponent<Icon>(2);
        builder.AddComponentParameter(3, "Name", icon);
        builder.AddComponentParameter(4, "Size", 14);
        builder.CloseComponent();
        builder.AddContent(5, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void RenderReadOnlyField(RenderTreeBuilder builder, int sequence, string? containerClass, string label, string? value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        // A null containerClass adds no class attribute at all, rather than an empty one.
        if (containerClass is not null)
        {
            builder.AddAttribute(1, "class", containerClass);
        }
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", FieldLabelClass);
        builder.AddContent(4, label);
        builder.CloseElement();
        builder.OpenElement(5, "input");
        builder.AddAttribute(6, "type", "text");
        builder.AddAttribute(7, "class", ReadOnlyInputClass);
        builder.AddAttribute(8, "value", value);
        // Added with no value, so it renders as the boolean readonly attribute: the text can be
        // selected but not edited.
        builder.AddAttribute(9, "readonly");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Takes the alert content as a RenderFragment, so callers pass either a method group or an
    /// inline lambda.
    /// </summary>
    private static void RenderAlert(RenderTreeBuilder builder, int sequence, Alert.AlertVariant variant, string? cssClass, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<Alert>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        if (cssClass is not null)
        {
            builder.AddComponentParameter(2, "Class", cssClass);
        }
        builder.AddAttribute(3, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Not static, because EventCallback.Factory.Create uses this component as the receiver. That
    /// makes Blazor re-render the page after onClick's task completes. The busy flag drives both
    /// Disabled and Loading.
    /// </summary>
    private void RenderButton(RenderTreeBuilder builder, int sequence, Button.ButtonVariant variant, bool busy, Func<Task> onClick, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<Button>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        builder.AddComponentParameter(2, "Size", Button.ButtonSize.Sm);
        builder.AddComponentParameter(3, "Disabled", busy);
        builder.AddComponentParameter(4, "Loading", busy);
        builder.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The expiry count comes from the JSON property "daysRemaining". Other properties match by the
    /// web defaults of the JSON helpers, and the optional nullable ones stay null when absent.
    /// </summary>
    private sealed record CertInfo(
        bool Exists,
        string Thumbprint,
        DateTimeOffset Expiry,
        [property: System.Text.Json.Serialization.JsonPropertyName("daysRemaining")] int DaysUntilExpiry,
        string? Path = null,
        bool? AclApplied = null,
        bool? TrustedRootInstalled = null,
        bool? Elevated = null);

    /// <summary>
    /// Read from a successful rotate response; Warning, when not blank, becomes the warning alert
    /// in the body.
    /// </summary>
    private sealed record RotateResult(
        string Thumbprint,
        DateTimeOffset Expiry,
        string Path,
        bool AclApplied,
        bool TrustedRootInstalled,
        string? Warning);

    /// <summary>
    /// Read from a successful rotate-elevated response; Message, when present, is shown as an info
    /// alert.
    /// </summary>
    private sealed record ElevatedSpawnResult(
        bool Spawned,
        string? ScriptPath,
        int? Pid,
        string? Message);
}
