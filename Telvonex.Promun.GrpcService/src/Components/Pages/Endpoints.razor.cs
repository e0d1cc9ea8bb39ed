/*
 * A Blazor admin page at /admin/endpoints that shows the Kestrel HTTP and HTTPS URLs the service
 * is bound to and lets an operator choose new ports within fixed ranges. OnInitializedAsync runs
 * LoadAsync, which reads the current URLs from /admin/api/endpoints on the page's own base URI and
 * uses them to seed the port inputs. SaveAsync checks the ranges, posts the new ports to that same
 * endpoint and, if it succeeds, shows a restart prompt. The restart button asks for confirmation
 * and then posts to /admin/api/restart. The render methods and the async handlers share the
 * private fields, and each handler changes them before the next render.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/endpoints")]
public class Endpoints : ComponentBase
{
    private const string InputClass = "w-full h-9 rounded-md border border-border bg-surface-raised px-2.5 text-sm text-text font-mono focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent";
    /// <summary>
    /// Appends muted-colour classes to the normal input classes, so read-only fields keep the same
    /// size and border as the editable ones.
    /// </summary>
    private const string ReadOnlyInputClass = InputClass + " bg-surface-sunken text-text-muted";
    private const string LabelClass = "block text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted mb-1";

    /// <summary>
    /// Goes out through AddMarkupContent, which does not encode it, so the angle brackets around
    /// port are written as entities to keep them visible as text.
    /// </summary>
    private const string UrlAclNote =
        "<div class=\"mt-3 text-xs text-text-muted\">" +
        "URL ACLs are pre-reserved at install time (Plan E) for ports in the ranges above so " +
        "non-admin port changes work. For a port outside the range, register the ACL manually:" +
        "<pre class=\"mt-1 rounded bg-surface-sunken p-2 font-mono text-xs\">netsh http add urlacl url=https://+:&lt;port&gt;/ user=\"NT SERVICE\\TelvonexDalrofenGrpcService\"</pre></div>";

    private const string RestartPromptText =
        "<div class=\"flex-1 min-w-0\"><strong>Endpoints saved to appsettings.Production.json.</strong> " +
        "Kestrel only re-binds on host start — restart the service to switch ports.</div>";

    [Inject]
    private IDialogService Dialog { get; set; } = null!;

    [Inject]
    private NavigationManager Nav { get; set; } = null!;

    [Inject]
    private IWebHostEnvironment Env { get; set; } = null!;

    /// <summary>
    /// One static client serves every instance of this page, and every call goes back to this same
    /// host through Nav.BaseUri.
    /// </summary>
    private static readonly HttpClient _http = new();

    /// <summary>
    /// The defaults are the lowest value in each range, so the form passes validation even when
    /// loading fails.
    /// </summary>
    private int _httpPort = 7000;
    private int _httpsPort = 7001;
    private string? _currentHttp;
    private string? _currentHttps;
    private bool _isLoading = true;
    private bool _isSaving;
    private bool _hasError;
    private bool _showRestartPrompt;
    private bool _isRestarting;
    private string? _validationMessage;
    private string? _errorMessage;

    /// <summary>
    /// Disables the Save button and is checked again inside SaveAsync. For example, HTTP 7010 or
    /// HTTPS 7000 makes it true.
    /// </summary>
    private bool HasInvalidInput =>
        _httpPort < 7000 || _httpPort > 7009 ||
        _httpsPort < 7001 || _httpsPort > 7010;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals because Blazor's diff matches frames by sequence, so
        // they must stay constant and unique within this method.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(b => b.AddContent(0, "Endpoints - Telvonex Dalrofen Admin")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(2);
        builder.AddComponentParameter(3, "Title", "Endpoints");
        builder.AddComponentParameter(4, "Description", "Kestrel HTTP and HTTPS bind ports. Changes require a service restart.");
        builder.AddComponentParameter(5, "Icon", "network");
        builder.AddComponentParameter(6, "Class", "mb-6");
        builder.CloseComponent();

        builder.OpenComponent<Card>(7);
        builder.AddAttribute(8, "Header", (RenderFragment)RenderCardHeader);
        builder.AddAttribute(9, "Body", (RenderFragment)RenderCardBody);
        builder.CloseComponent();

        // Appears only after a successful save, and nothing here hides it again.
        if (_showRestartPrompt)
        {
            builder.OpenComponent<Alert>(10);
            builder.AddComponentParameter(11, "Variant", Alert.AlertVariant.Success);
            builder.AddComponentParameter(12, "Class", "mt-4");
            builder.AddAttribute(13, "ChildContent", (RenderFragment)RenderRestartPrompt);
            builder.CloseComponent();
        }
    }

    private void RenderCardHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex items-center justify-between gap-3");
        builder.AddMarkupContent(2, "<strong class=\"text-sm text-text\">Kestrel Endpoints</strong>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-sm");
        // Loading takes priority over error. Each state uses its own sequence number, so a change
        // of state replaces the span instead of patching it.
        if (_isLoading)
            RenderStatus(builder, 5, "text-text-muted", "circle-notch", " Loading...");
        else if (_hasError)
            RenderStatus(builder, 6, "text-danger", "x-circle", " Error");
        else
            RenderStatus(builder, 7, "text-success", "check-circle", " Live");
        builder.CloseElement();
        builder.CloseElement();
    }

    private static void RenderStatus(RenderTreeBuilder builder, int sequence, string colorClass, string icon, string text)
    {
        // The region gives the helper its own sequence space that starts at 0, so it can be called
        // several times under different outer sequence numbers.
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

    private void RenderCardBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid gap-3 grid-cols-1 md:grid-cols-2");
        RenderReadOnlyField(builder, 2, "HTTP URL (current)", _currentHttp);
        RenderReadOnlyField(builder, 3, "HTTPS URL (current)", _currentHttps);
        builder.CloseElement();

        builder.AddMarkupContent(4, "<hr class=\"my-4 border-border\">");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "grid gap-3 grid-cols-1 md:grid-cols-2");
        // Each field gets a lambda that writes back to its own backing field. The min and max
        // arguments only set HTML hints, and HasInvalidInput does the real range check.
        RenderPortField(builder, 7, "HTTP port (7000-7009 — localhost-only)", 7000, 7009, _httpPort, v => _httpPort = v);
        RenderPortField(builder, 8, "HTTPS port (7001-7010 — gRPC + admin UI)", 7001, 7010, _httpsPort, v => _httpsPort = v);
        builder.CloseElement();

        // Validation and server or network errors are held separately, and both alerts can appear
        // at once.
        if (!string.IsNullOrEmpty(_validationMessage))
            RenderMessageAlert(builder, 9, _validationMessage);
        if (!string.IsNullOrEmpty(_errorMessage))
            RenderMessageAlert(builder, 10, _errorMessage);

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "mt-4 flex justify-end gap-2");
        // Refresh is disabled while loading. Save is disabled while saving or whenever either port
        // is out of range.
        RenderButton(builder, 13, Button.ButtonVariant.Secondary, _isLoading, _isLoading, LoadAsync, _isLoading ? "Loading..." : "Refresh");
        RenderButton(builder, 14, Button.ButtonVariant.Primary, _isSaving || HasInvalidInput, _isSaving, SaveAsync, _isSaving ? "Saving..." : "Save");
        builder.CloseElement();

        builder.AddMarkupContent(15, UrlAclNote);
    }

    private void RenderRestartPrompt(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex items-center justify-between gap-3 flex-wrap");
        builder.AddMarkupContent(2, RestartPromptText);
        // The label depends on the hosting environment, to match the text of the confirmation
        // dialog.
        RenderButton(builder, 3, Button.ButtonVariant.Danger, _isRestarting, _isRestarting, ConfirmRestartAsync,
            Env.IsDevelopment() ? "Stop Service" : "Restart Service");
        builder.CloseElement();
    }

    /// <summary>
    /// Builds raw markup by concatenation with no encoding, and each caller here passes a literal
    /// label.
    /// </summary>
    private static string Label(string text) => "<label class=\"" + LabelClass + "\">" + text + "</label>";

    private static void RenderReadOnlyField(RenderTreeBuilder builder, int sequence, string label, string? value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddMarkupContent(1, Label(label));
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "text");
        builder.AddAttribute(4, "class", ReadOnlyInputClass);
        builder.AddAttribute(5, "value", value);
        builder.AddAttribute(6, "readonly");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void RenderPortField(RenderTreeBuilder builder, int sequence, string label, int min, int max, int value, Action<int> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddMarkupContent(1, Label(label));
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "number");
        builder.AddAttribute(4, "class", InputClass);
        builder.AddAttribute(5, "min", min.ToString(CultureInfo.InvariantCulture));
        builder.AddAttribute(6, "max", max.ToString(CultureInfo.InvariantCulture));
        // The value is formatted with the invariant culture, and the onchange binder parses it
        // back the same way, so port numbers never pick up locale digit grouping.
        builder.AddAttribute(7, "value", BindConverter.FormatValue(value, CultureInfo.InvariantCulture));
        builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value, CultureInfo.InvariantCulture));
        // Tells the renderer that the onchange event updates "value", which gives two-way binding
        // like @bind.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void RenderMessageAlert(RenderTreeBuilder builder, int sequence, string message)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<Alert>(0);
        builder.AddComponentParameter(1, "Variant", Alert.AlertVariant.Warning);
        builder.AddComponentParameter(2, "Class", "mt-3");
        // The message goes in through AddContent, so a server response body is shown as encoded
        // text rather than markup.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(b =>
        {
            b.OpenElement(0, "span");
            b.AddAttribute(1, "class", "font-mono text-xs");
            b.AddContent(2, message);
            b.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void RenderButton(RenderTreeBuilder builder, int sequence, Button.ButtonVariant variant, bool disabled, bool loading, Func<Task> onClick, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<Button>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        builder.AddComponentParameter(2, "Size", Button.ButtonSize.Sm);
        builder.AddComponentParameter(3, "Disabled", disabled);
        builder.AddComponentParameter(4, "Loading", loading);
        // Using this as the receiver makes the component re-render after the click handler's task
        // completes.
        builder.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(b => b.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    protected override async Task OnInitializedAsync()
    {
        await LoadAsync();
    }

    private async Task LoadAsync()
    {
        // StateHasChanged is called before the first await so the spinner and disabled Refresh
        // button show while the request is in flight.
        _isLoading = true;
        _errorMessage = null;
        _hasError = false;
        StateHasChanged();
        try
        {
            var baseUrl = Nav.BaseUri.TrimEnd('/');
            // GetFromJsonAsync throws for a non-success status, which leads to the catch block. A
            // JSON null body gives a null cur and null current URLs.
            var cur = await _http.GetFromJsonAsync<EndpointsRead>(baseUrl + "/admin/api/endpoints");
            _currentHttp = cur?.Http;
            _currentHttps = cur?.Https;
            // A port is overwritten only when its URL parses. Otherwise the previous input value
            // stays.
            if (TryParsePort(_currentHttp, out var h)) _httpPort = h;
            if (TryParsePort(_currentHttps, out var s)) _httpsPort = s;
        }
        catch (Exception ex)
        {
            _errorMessage = "Failed to read endpoints: " + ex.Message;
            _hasError = true;
        }
        finally
        {
            // The flag is cleared in finally so a failed load still re-enables Refresh.
            _isLoading = false;
        }
    }

    private async Task SaveAsync()
    {
        // Clears old messages first, so an earlier error does not stay next to the result of this
        // attempt.
        _validationMessage = null;
        _errorMessage = null;

        if (HasInvalidInput)
        {
            _validationMessage = "Pick a port inside the reserved range (HTTP 7000-7009, HTTPS 7001-7010).";
            return;
        }

        _isSaving = true;
        StateHasChanged();
        try
        {
            var baseUrl = Nav.BaseUri.TrimEnd('/');
            // The anonymous type's camelCase member names become the JSON property names httpPort
            // and httpsPort.
            var body = new { httpPort = _httpPort, httpsPort = _httpsPort };
            var resp = await _http.PostAsJsonAsync(baseUrl + "/admin/api/endpoints", body);
            if (!resp.IsSuccessStatusCode)
            {
                // On a non-success status, the raw response body becomes the error text and the
                // restart prompt is not shown.
                _errorMessage = await resp.Content.ReadAsStringAsync();
                return;
            }
            _showRestartPrompt = true;
        }
        catch (Exception ex)
        {
            _errorMessage = "Save failed: " + ex.Message;
        }
        finally
        {
            _isSaving = false;
        }
    }

    private async Task ConfirmRestartAsync()
    {
        // In Development the dialog says the process will stop, and otherwise it says Windows will
        // restart the service. Only this text and the button labels depend on the environment
        // here.
        var isDev = Env.IsDevelopment();
        var confirmed = await Dialog.Confirm(
            title: isDev ? "Stop the service?" : "Restart the service?",
            message: isDev
                ? "The process will stop gracefully. Restart it from your terminal."
                : "Windows will restart the service automatically. This page will reconnect in approximately 15 seconds — note the URL changes if you switched ports.",
            confirmText: isDev ? "Stop" : "Restart",
            cancelText: "Cancel",
            variant: Alert.AlertVariant.Warning);
        // Cancelling leaves the page as it is, and the restart button stays available.
        if (confirmed)
        {
            await TriggerRestartAsync();
        }
    }

    private async Task TriggerRestartAsync()
    {
        // The flag is not cleared afterwards, so the restart button stays disabled and in its
        // loading state for the rest of the page's life.
        _isRestarting = true;
        StateHasChanged();
        try
        {
            var baseUrl = Nav.BaseUri.TrimEnd('/');
            // The response is not checked, because the request only triggers the restart.
            await _http.PostAsync(baseUrl + "/admin/api/restart", null);
        }
        catch { /* service may die mid-request; ignore */ }
    }

    private static bool TryParsePort(string? url, out int port)
    {
        port = 0;
        if (string.IsNullOrWhiteSpace(url)) return false;
        if (!Uri.TryCreate(url.Replace("+", "0.0.0.0"), UriKind.Absolute, out var u)) return false;
        if (u.Port <= 0) return false;
        port = u.Port;
        return true;
    }

    /// <summary>
    /// The System.Net.Http.Json helpers use web defaults, which match property names without regard
    /// to case, so lowercase "http" and "https" JSON properties fill this record.
    /// </summary>
    private sealed record EndpointsRead(string? Http, string? Https);
}
