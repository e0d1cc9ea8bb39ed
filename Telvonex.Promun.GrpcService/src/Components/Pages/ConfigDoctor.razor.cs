/*
 * Builds an admin page that checks every registered bridge setting and the required database
 * connection strings, then shows a readiness report. RunAsync runs once automatically after the
 * first render and again on each button click. It loads the stored config rows, validates each
 * registry entry against its row or a default, checks the connection keys in IConfiguration, and
 * stores the outcome in _report or _loadError. BuildRenderTree reads those fields plus _loading to
 * choose between a skeleton, an error alert, an empty prompt or the full report.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Configuration doctor readiness report for the Promun bridge.
/// </summary>
[Route("/admin/config-doctor")]
public class ConfigDoctor : ComponentBase
{
    /// <summary>
    /// Source of the connection strings, read by key in RunAsync; the stored config table is not
    /// consulted for these.
    /// </summary>
    [Inject] private IConfiguration Configuration { get; set; } = default!;
    [Inject] private ISdkConfigRepository ConfigRepo { get; set; } = default!;

    /// <summary>
    /// Null until a run succeeds, and reset to null when a run throws, so the page falls back to
    /// the error alert rather than stale results.
    /// </summary>
    private DoctorReport? _report;
    private bool _loading;
    private string? _loadError;
    /// <summary>
    /// Guards the automatic first-render run so it starts at most once per component instance.
    /// </summary>
    private bool _runStarted;

    /// <summary>
    /// Each alias becomes an issue key "ConnectionStrings.{alias}", and that prefix alone is enough
    /// to class the issue as missing. The array length is the Connections module total in the
    /// summary.
    /// </summary>
    private static readonly (string Alias, string ConnectionKey)[] RequiredConnections =
    {
        ("rec", "Promun:ConnectionStrings:rec"),
        ("inc", "Promun:ConnectionStrings:inc"),
        ("promun", "Promun:ConnectionStrings:promun")
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Config Doctor - Telvonex Promun Bridge")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(3);
        builder.AddComponentParameter(4, "Title", "Config Doctor");
        builder.AddComponentParameter(5, "Description", "Find missing, invalid, and unrecognised bridge settings before they cause runtime failures");
        builder.AddComponentParameter(6, "Icon", "stethoscope");
        builder.AddComponentParameter(7, "Class", "mb-6");
        builder.CloseComponent();

        // The button stays rendered in every state, including loading and error, because the early
        // returns below only cut off the content beneath it.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "mb-4 flex items-center gap-3");
        builder.OpenComponent<Button>(10);
        builder.AddComponentParameter(11, "Variant", Button.ButtonVariant.Primary);
        builder.AddComponentParameter(12, "Size", Button.ButtonSize.Md);
        builder.AddComponentParameter(13, "Loading", _loading);
        builder.AddComponentParameter(14, "Disabled", _loading);
        builder.AddComponentParameter(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, RunAsync));
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, _report == null ? "Run Doctor" : "Run Again")));
        builder.CloseComponent();

        if (_report != null)
        {
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "text-sm text-text-muted");
            builder.AddContent(20, "Last run: ");
            builder.AddContent(21, _report.CheckedAt.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"));
            builder.CloseElement();
        }

        builder.CloseElement();

        // The states are checked in priority order: loading, then error, then no report yet. Each
        // one returns early, so only one state ever renders.
        if (_loading)
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "space-y-3");
            builder.OpenComponent<Skeleton>(24);
            builder.AddComponentParameter(25, "Height", "90px");
            builder.CloseComponent();
            builder.OpenComponent<Skeleton>(26);
            builder.AddComponentParameter(27, "Height", "180px");
            builder.CloseComponent();
            builder.CloseElement();
            return;
        }

        if (_loadError != null)
        {
            // Copied into a local so the child-content lambda, which runs after this method, sees
            // this render's value.
            var error = _loadError;
            builder.OpenComponent<Alert>(28);
            builder.AddComponentParameter(29, "Variant", Alert.AlertVariant.Danger);
            builder.AddAttribute(30, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(31, "Config Doctor could not read the Promun configuration table: ");
                content.AddContent(32, error);
            }));
            builder.CloseComponent();
            return;
        }

        if (_report == null)
        {
            builder.OpenComponent<Card>(33);
            builder.AddAttribute(34, "Body", (RenderFragment)(body =>
                body.AddMarkupContent(35, "<p class=\"text-sm text-text-muted\">Run the doctor to inspect configuration values and required database connections.</p>")));
            builder.CloseComponent();
            return;
        }

        // Local snapshot for the lambdas below, which otherwise would read a field that a later
        // run may replace.
        var report = _report;

        builder.OpenComponent<Card>(36);
        // The left border colour follows IsReady, so unknown keys alone never turn the card red.
        builder.AddComponentParameter(37, "Class", "mb-6 " + (report.IsReady ? "border-l-2 border-l-success" : "border-l-2 border-l-danger"));
        builder.AddAttribute(38, "Body", (RenderFragment)(body =>
        {
            body.OpenElement(39, "div");
            body.AddAttribute(40, "class", "flex flex-wrap items-center justify-between gap-4");
            body.OpenElement(41, "div");
            body.OpenElement(42, "div");
            body.AddAttribute(43, "class", "flex items-center gap-2");
            body.OpenComponent<Icon>(44);
            body.AddComponentParameter(45, "Name", report.IsReady ? "check-circle" : "warning-circle");
            body.AddComponentParameter(46, "Size", 20);
            body.AddComponentParameter(47, "Class", report.IsReady ? "text-success" : "text-danger");
            body.CloseComponent();
            body.OpenElement(48, "strong");
            body.AddAttribute(49, "class", "text-base text-text");
            body.AddContent(50, report.IsReady ? "Ready" : "Action required");
            body.CloseElement();
            body.CloseElement();
            body.OpenElement(51, "p");
            body.AddAttribute(52, "class", "mt-1 text-sm text-text-muted");
            // ValidCount counts registry entries and connections that passed; unknown keys are
            // never counted as valid.
            body.AddContent(53, report.ValidCount);
            body.AddMarkupContent(54, " valid · ");
            body.AddContent(55, report.Missing.Count);
            body.AddMarkupContent(56, " missing · ");
            body.AddContent(57, report.Invalid.Count);
            body.AddMarkupContent(58, " invalid · ");
            body.AddContent(59, report.Unknown.Count);
            body.AddMarkupContent(60, " unknown");
            body.CloseElement();
            body.CloseElement();
            body.CloseElement();
        }));
        builder.CloseComponent();

        // Each issue card is rendered only when its list is non-empty, so a clean run shows just
        // the summary and module table.
        if (report.Missing.Count > 0)
        {
            builder.OpenComponent<DoctorIssueCard>(61);
            builder.AddComponentParameter(62, "Title", "Missing required settings");
            builder.AddComponentParameter(63, "Icon", "warning");
            builder.AddComponentParameter(64, "Variant", "danger");
            builder.AddComponentParameter(65, "Issues", report.Missing);
            builder.CloseComponent();
        }

        if (report.Invalid.Count > 0)
        {
            builder.OpenComponent<DoctorIssueCard>(66);
            builder.AddComponentParameter(67, "Title", "Invalid settings");
            builder.AddComponentParameter(68, "Icon", "x-circle");
            builder.AddComponentParameter(69, "Variant", "danger");
            builder.AddComponentParameter(70, "Issues", report.Invalid);
            builder.CloseComponent();
        }

        if (report.Unknown.Count > 0)
        {
            builder.OpenComponent<DoctorIssueCard>(71);
            builder.AddComponentParameter(72, "Title", "Unknown or stale settings");
            builder.AddComponentParameter(73, "Icon", "question");
            builder.AddComponentParameter(74, "Variant", "warning");
            builder.AddComponentParameter(75, "Issues", report.Unknown);
            builder.CloseComponent();
        }

        builder.OpenComponent<Card>(76);
        builder.AddComponentParameter(77, "Class", "mb-4");
        builder.AddAttribute(78, "Header", (RenderFragment)(header =>
            header.AddMarkupContent(79, "<strong class=\"text-sm text-text\">Module summary</strong>")));
        builder.AddAttribute(80, "Body", (RenderFragment)(body =>
        {
            body.OpenElement(81, "div");
            body.AddAttribute(82, "class", "overflow-x-auto");
            body.OpenElement(83, "table");
            body.AddAttribute(84, "class", "w-full text-left text-sm");
            body.AddMarkupContent(85, "<thead><tr class=\"border-b border-border text-xs text-text-muted\"><th class=\"py-2\">Module</th><th>Valid</th><th>Issues</th><th></th></tr></thead>");
            body.OpenElement(86, "tbody");

            // Sequence numbers repeat for every row, which is how Blazor expects loop content to
            // be numbered.
            foreach (var module in report.Modules)
            {
                body.OpenElement(87, "tr");
                body.AddAttribute(88, "class", "border-b border-border-muted last:border-b-0");

                body.OpenElement(89, "td");
                body.AddAttribute(90, "class", "py-2 font-medium text-text");
                body.AddContent(91, module.Name);
                body.CloseElement();

                body.OpenElement(92, "td");
                body.AddContent(93, module.Valid);
                body.AddContent(94, " / ");
                body.AddContent(95, module.Total);
                body.CloseElement();

                body.OpenElement(96, "td");
                // Rows with zero issues are green; any missing or invalid entry in the module
                // turns the count red.
                body.AddAttribute(97, "class", module.Issues == 0 ? "text-success" : "text-danger");
                body.AddContent(98, module.Issues);
                body.CloseElement();

                body.OpenElement(99, "td");
                body.AddAttribute(100, "class", "text-right");
                body.OpenElement(101, "a");
                body.AddAttribute(102, "class", "text-accent hover:underline");
                body.AddAttribute(103, "href", ModuleHref(module.Name));
                body.AddContent(104, "Configure");
                body.CloseElement();
                body.CloseElement();

                body.CloseElement();
            }

            body.CloseElement();
            body.CloseElement();
            body.CloseElement();
        }));
        builder.CloseComponent();
    }

    protected override Task OnInitializedAsync() => Task.CompletedTask;

    /// <summary>
    /// Running here rather than in OnInitializedAsync means the page renders its prompt card first.
    /// StateHasChanged is called explicitly because a completed OnAfterRenderAsync does not
    /// re-render on its own. During this automatic run the skeleton never appears, since no render
    /// happens between setting _loading and the call below.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || _runStarted)
        {
            return;
        }

        _runStarted = true;
        await RunAsync();
        StateHasChanged();
    }

    /// <summary>
    /// Also wired to the button through EventCallback, which re-renders when the handler first
    /// yields and again when it finishes, so clicked runs do show the skeleton.
    /// </summary>
    private async Task RunAsync()
    {
        _loading = true;
        _loadError = null;

        try
        {
            var configs = await ConfigRepo.GetAllConfigsAsync();
            // The repository keeps one row per key whatever its case, so this case-insensitive
            // ToDictionary sees no duplicates.
            var configByKey = configs.ToDictionary(config => config.ConfigKey, StringComparer.OrdinalIgnoreCase);
            var issues = new List<DoctorIssue>();
            var valid = 0;

            // A registry key with no stored row is validated as if it held its default value, or
            // an empty string when there is no default. Such a key therefore passes or fails
            // exactly as its default would.
            foreach (var metadata in ConfigRegistry.All)
            {
                configByKey.TryGetValue(metadata.Key, out var config);
                config ??= new SdkConfig
                {
                    ConfigKey = metadata.Key,
                    ConfigValue = metadata.DefaultValue ?? string.Empty,
                    ConfigType = metadata.Type,
                    ModuleName = metadata.Module
                };

                var result = ConfigValidator.Validate(config, metadata);
                if (!result.IsValid)
                {
                    // Validation failures with no message still get text, so the missing/invalid
                    // split below always has a message to inspect.
                    issues.Add(new DoctorIssue(metadata.Key, metadata.Module, result.ErrorMessage ?? "Invalid value"));
                    continue;
                }

                valid++;
            }

            foreach (var (alias, key) in RequiredConnections)
            {
                // Blank or whitespace-only values count as not configured, the same as an absent
                // key.
                if (string.IsNullOrWhiteSpace(Configuration[key]))
                {
                    issues.Add(new DoctorIssue($"ConnectionStrings.{alias}", "Connections", $"The required {alias} OpenEdge connection is not configured."));
                    continue;
                }

                valid++;
            }

            // Unknown keys are stored rows with no registry entry. They are reported under the
            // row's own module name, are kept out of issues, and so never affect module counts or
            // readiness.
            var knownKeys = ConfigRegistry.ByKey.Keys.ToHashSet(StringComparer.OrdinalIgnoreCase);
            var unknown = configs
                .Where(config => !knownKeys.Contains(config.ConfigKey))
                .Select(config => new DoctorIssue(config.ConfigKey, config.ModuleName, "This key is not present in the current configuration registry."))
                .ToList();
            // The split relies on wording: any validation message containing "required" in any
            // case, and every connection issue, is treated as missing. Everything else is invalid.
            // For example, "Value is required" lands in Missing, while "Must be a number" lands in
            // Invalid.
            var missing = issues.Where(issue => issue.Message.Contains("required", StringComparison.OrdinalIgnoreCase) || issue.Key.StartsWith("ConnectionStrings.", StringComparison.OrdinalIgnoreCase)).ToList();
            // Except compares records by value and yields each distinct issue once.
            var invalid = issues.Except(missing).ToList();

            // "Connections" is appended so connection issues get a summary row, and Distinct folds
            // it into any registry module of the same name ignoring case.
            var moduleNames = ConfigRegistry.All.Select(metadata => metadata.Module).Append("Connections").Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(name => name);
            var moduleStats = moduleNames.Select(name =>
            {
                // Module matching here is case-insensitive, so issue module names need not match
                // case. Example: a module with 5 registry entries and 2 issues yields Valid 2
                // fewer than total, shown as "3 / 5" with Issues 2.
                var total = name == "Connections" ? RequiredConnections.Length : ConfigRegistry.GetByModule(name).Count();
                var moduleIssues = issues.Count(issue => issue.Module.Equals(name, StringComparison.OrdinalIgnoreCase));
                return new DoctorModule(name, total - moduleIssues, total, moduleIssues);
            }).ToList();

            // The timestamp is stored in UTC and converted to local time only when displayed.
            _report = new DoctorReport(DateTimeOffset.UtcNow, valid, missing, invalid, unknown, moduleStats);
        }
        catch (Exception ex)
        {
            _report = null;
            _loadError = ex.Message;
        }
        finally
        {
            // Reset here so the button re-enables whether the run succeeded or threw.
            _loading = false;
        }
    }

    /// <summary>
    /// Four module names map to hyphenated routes. Any other name is lowercased as is, so "Billing"
    /// becomes "/admin/billing" and "MeterReading" becomes "/admin/meter-reading".
    /// </summary>
    private static string ModuleHref(string module) => module.ToLowerInvariant() switch
    {
        "connections" => "/admin/connections",
        "financialperiod" => "/admin/financial-period",
        "humanresources" => "/admin/human-resources",
        "meterreading" => "/admin/meter-reading",
        _ => $"/admin/{module.ToLowerInvariant()}"
    };

    public sealed record DoctorIssue(string Key, string Module, string Message);

    private sealed record DoctorModule(string Name, int Valid, int Total, int Issues);

    private sealed record DoctorReport(
        DateTimeOffset CheckedAt,
        int ValidCount,
        List<DoctorIssue> Missing,
        List<DoctorIssue> Invalid,
        List<DoctorIssue> Unknown,
        List<DoctorModule> Modules)
    {
        /// <summary>
        /// Readiness ignores Unknown, so stale keys in the table raise a warning card without
        /// blocking a "Ready" status.
        /// </summary>
        public bool IsReady => Missing.Count == 0 && Invalid.Count == 0;
    }
}
