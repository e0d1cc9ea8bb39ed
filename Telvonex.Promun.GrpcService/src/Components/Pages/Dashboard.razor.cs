/*
 * Renders the admin dashboard: four status cards (health, databases, outbox, configuration), a
 * grid of links to the settings pages with their setting counts, and a service-information card.
 * OnInitialized starts one background task per card. Each task fills that card's fields and then
 * clears the card's loading flag, so every card swaps its skeleton for a summary as soon as its
 * own data arrives. A timer then reruns all four refreshes together every 60 seconds through
 * InvokeAsync. The render methods only read the shared fields that the refresh methods write, and
 * Dispose stops the timer.
 */
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Outbox;
using Telvonex.Dalrofen.SecureConfig;
using Telvonex.Dalrofen.GrpcService.Infrastructure;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http.Json;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Routable component whose markup is built in code through RenderTreeBuilder rather than Razor
/// markup; it implements IDisposable so the refresh timer can be released.
/// </summary>
[Route("/admin")]
public class Dashboard : ComponentBase, IDisposable
{
    [Inject] private IConnectionManager ConnMgr { get; set; } = default!;
    [Inject] private OutboxBadgeService OutboxBadge { get; set; } = default!;
    [Inject] private IOutboxRepository OutboxRepo { get; set; } = default!;
    [Inject] private NavigationManager Nav { get; set; } = default!;
    [Inject] private ISdkConfigRepository ConfigRepo { get; set; } = default!;

    /// <summary>
    /// Periodic refresh timer, created in OnInitialized and disposed in Dispose.
    /// </summary>
    private System.Threading.Timer? _refreshTimer;
    /// <summary>
    /// All four flags start true, so the first render shows skeletons on every card; each flag is
    /// cleared only by its own startup task.
    /// </summary>
    private bool _healthLoading = true, _dbLoading = true, _outboxLoading = true, _configLoading = true;
    private bool _healthOk;
    private string _platform = "", _environment = "", _version = "";
    private int _dbConnected, _dbTotal;
    /// <summary>
    /// Maps each checked database name to whether a connection could be opened; rebuilt in full on
    /// every refresh.
    /// </summary>
    private Dictionary<string, bool> _dbStatus = [];
    private int _outboxPending, _outboxFailed;
    private int _configuredCount, _totalCount, _missingRequired;
    private List<ModuleNav> _modules = [];

    /// <summary>
    /// While health is loading the card gets no extra class; afterwards it gets a green or red left
    /// border depending on _healthOk.
    /// </summary>
    private string HealthCardBorder => _healthLoading ? "" :
        _healthOk ? "border-l-2 border-l-success" : "border-l-2 border-l-danger";
    private string HealthIconColor => _healthLoading ? "text-text-muted" :
        _healthOk ? "text-success" : "text-danger";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Dashboard - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(3);
        builder.AddComponentParameter(4, "Title", "Dashboard");
        builder.AddComponentParameter(5, "Description", "Service overview and quick navigation");
        builder.AddComponentParameter(6, "Icon", "gauge");
        builder.AddComponentParameter(7, "Class", "mb-6");
        builder.CloseComponent();

        // The four stat cards take their loading flags and summary renderers from the fields; only
        // Health passes a border class, the rest pass null.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "mb-6 grid gap-4 grid-cols-1 sm:grid-cols-2 lg:grid-cols-4");
        builder.AddContent(10, StatCard("Health", "activity", HealthIconColor, HealthCardBorder, _healthLoading, RenderHealthSummary));
        builder.AddContent(11, StatCard("Databases", "database", "text-text-muted", null, _dbLoading, RenderDbSummary));
        builder.AddContent(12, StatCard("Outbox", "lightning", "text-text-muted", null, _outboxLoading, RenderOutboxSummary));
        builder.AddContent(13, StatCard("Configuration", "sliders", "text-text-muted", null, _configLoading, RenderConfigSummary));
        builder.CloseElement();

        builder.AddMarkupContent(14, "<h3 class=\"mb-3 text-sm font-semibold text-text\">Settings</h3>");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "mb-6 grid gap-3 grid-cols-1 sm:grid-cols-2 md:grid-cols-3 lg:grid-cols-4");
        // Each module link uses the same sequence numbers 17 to 26 on every pass, so the diff
        // matches items by position.
        foreach (var module in _modules)
        {
            builder.OpenElement(17, "a");
            builder.AddAttribute(18, "href", module.Href);
            builder.AddAttribute(19, "class", "block rounded-md border border-border bg-surface-raised p-4 transition-colors hover:border-accent hover:shadow-sm");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "text-sm font-semibold text-text");
            builder.AddContent(22, module.Title);
            builder.CloseElement();
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "mt-1 text-xs text-text-muted");
            builder.AddContent(25, module.Count);
            builder.AddContent(26, " settings");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(27, "<h3 class=\"mb-3 text-sm font-semibold text-text\">Service Information</h3>");
        builder.OpenComponent<Card>(28);
        // Platform, environment and version come from the health call, so this card stays a
        // skeleton until that call finishes.
        builder.AddAttribute(29, "Body", _healthLoading ? (RenderFragment)RenderServiceInfoSkeleton : RenderServiceInfo);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds a card with an icon, an upper-case label and either two skeleton lines (while
    /// loading) or the given summary fragment; the Class parameter is added only when cardClass is
    /// non-null.
    /// </summary>
    private static RenderFragment StatCard(string label, string icon, string iconColor, string? cardClass, bool loading, RenderFragment summary) => builder =>
    {
        builder.OpenComponent<Card>(0);
        if (cardClass != null)
            builder.AddComponentParameter(1, "Class", cardClass);
        builder.AddAttribute(2, "Body", (RenderFragment)(body =>
        {
            body.OpenElement(3, "div");
            body.AddAttribute(4, "class", "flex items-start gap-3");
            body.OpenElement(5, "div");
            body.AddAttribute(6, "class", iconColor + " mt-0.5");
            body.OpenComponent<Icon>(7);
            body.AddComponentParameter(8, "Name", icon);
            body.AddComponentParameter(9, "Size", 20);
            body.CloseComponent();
            body.CloseElement();
            body.OpenElement(10, "div");
            body.AddAttribute(11, "class", "min-w-0 flex-1");
            body.OpenElement(12, "div");
            body.AddAttribute(13, "class", "text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted");
            body.AddContent(14, label);
            body.CloseElement();
            if (loading)
            {
                body.AddContent(15, SkeletonLine("14px", "60%", "mt-1"));
                body.AddContent(16, SkeletonLine("12px", "35%", "mt-1"));
            }
            else
            {
                body.AddContent(17, summary);
            }
            body.CloseElement();
            body.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders one Skeleton placeholder of the given size; Class is passed only when supplied.
    /// </summary>
    private static RenderFragment SkeletonLine(string height, string width, string? cssClass) => builder =>
    {
        builder.OpenComponent<Skeleton>(0);
        builder.AddComponentParameter(1, "Height", height);
        builder.AddComponentParameter(2, "Width", width);
        if (cssClass != null)
            builder.AddComponentParameter(3, "Class", cssClass);
        builder.CloseComponent();
    };

    private void RenderHealthSummary(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mt-1 text-base font-semibold text-text");
        // Any failed or non-success health call shows "Unavailable".
        builder.AddContent(2, _healthOk ? "Running" : "Unavailable");
        builder.CloseElement();
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-xs text-text-muted");
        builder.AddContent(5, _platform);
        builder.CloseElement();
    }

    private void RenderDbSummary(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mt-1 text-base font-semibold text-text");
        // For example, with three databases checked and one failing this reads "2 of 3 connected".
        builder.AddContent(2, $"{_dbConnected} of {_dbTotal} connected");
        builder.CloseElement();
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "mt-1 flex flex-wrap gap-1 text-xs");
        // One chip per database, green when connected and red otherwise, with the name repeated in
        // the title attribute.
        foreach (var db in _dbStatus)
        {
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", (db.Value ? "bg-success-muted text-success" : "bg-danger-muted text-danger") + " rounded px-1.5 py-0.5 font-mono text-[0.6875rem] font-semibold");
            builder.AddAttribute(7, "title", db.Key);
            builder.AddContent(8, db.Key);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void RenderOutboxSummary(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mt-1 text-base font-semibold text-text");
        builder.AddContent(2, $"{_outboxPending} pending");
        builder.CloseElement();
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-xs text-text-muted");
        // The failed count is added as text, then the rest is raw markup holding the word "failed"
        // and a link to the outbox messages page.
        builder.AddContent(5, _outboxFailed);
        builder.AddMarkupContent(6, " failed · <a class=\"text-accent hover:underline\" href=\"/admin/outbox/messages\">View</a>");
        builder.CloseElement();
    }

    private void RenderConfigSummary(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mt-1 text-base font-semibold text-text");
        builder.AddContent(2, $"{_configuredCount} / {_totalCount}");
        builder.CloseElement();
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-xs text-text-muted");
        // When no required key is missing this reads "All required set" instead of a count.
        builder.AddContent(5, _missingRequired > 0 ? $"{_missingRequired} required missing" : "All required set");
        builder.CloseElement();
    }

    private void RenderServiceInfoSkeleton(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-wrap gap-8");
        builder.AddContent(2, SkeletonLine("14px", "8rem", null));
        builder.AddContent(3, SkeletonLine("14px", "6rem", null));
        builder.AddContent(4, SkeletonLine("14px", "5rem", null));
        builder.CloseElement();
    }

    private void RenderServiceInfo(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "flex flex-wrap gap-8 text-sm text-text-muted");
        builder.OpenElement(2, "span");
        builder.AddMarkupContent(3, "<strong class=\"text-text\">Platform:</strong> ");
        builder.AddContent(4, _platform);
        builder.CloseElement();
        builder.OpenElement(5, "span");
        builder.AddMarkupContent(6, "<strong class=\"text-text\">Environment:</strong> ");
        builder.AddContent(7, _environment);
        builder.CloseElement();
        builder.OpenElement(8, "span");
        builder.AddMarkupContent(9, "<strong class=\"text-text\">Version:</strong> ");
        builder.AddContent(10, _version);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// BuildModuleNav runs synchronously first, so the settings grid is complete on the first
    /// render.
    /// </summary>
    protected override void OnInitialized()
    {
        BuildModuleNav();

        // Each card refreshes independently; InvokeAsync routes StateHasChanged back onto the
        // component's dispatcher because these continuations run on thread-pool threads.
        _ = Task.Run(async () => { await RefreshHealthAsync(); _healthLoading = false; await InvokeAsync(StateHasChanged); });
        _ = Task.Run(async () => { await RefreshDbStatusAsync(); _dbLoading = false; await InvokeAsync(StateHasChanged); });
        _ = Task.Run(async () => { await RefreshOutboxAsync(); _outboxLoading = false; await InvokeAsync(StateHasChanged); });
        _ = Task.Run(async () => { await RefreshConfigAsync(); _configLoading = false; await InvokeAsync(StateHasChanged); });

        // First fires after 60 seconds and then every 60 seconds; the loading flags are not
        // touched again, so cards keep showing their last values while a periodic refresh runs.
        _refreshTimer = new System.Threading.Timer(async _ =>
        {
            await InvokeAsync(async () => { await RefreshAllAsync(); StateHasChanged(); });
        }, null, TimeSpan.FromSeconds(60), TimeSpan.FromSeconds(60));
    }

    private void BuildModuleNav()
    {
        // Counts come from ConfigRegistry.GetByModule for each module key, except Connections,
        // which uses the fixed value 6.
        _modules =
        [
            new("System", "/admin/system", ConfigRegistry.GetByModule("System").Count()),
            new("Connections", "/admin/connections", 6),
            new("Features", "/admin/features", ConfigRegistry.GetByModule("Features").Count()),
            new("Performance", "/admin/performance", ConfigRegistry.GetByModule("Performance").Count()),
            new("Receipting", "/admin/receipting", ConfigRegistry.GetByModule("Receipting").Count()),
            new("Creditors", "/admin/creditors", ConfigRegistry.GetByModule("Creditors").Count()),
            new("Debtors", "/admin/debtors", ConfigRegistry.GetByModule("Debtors").Count()),
            new("Financial Period", "/admin/financial-period", ConfigRegistry.GetByModule("FinancialPeriod").Count()),
            new("Human Resources", "/admin/human-resources", ConfigRegistry.GetByModule("HumanResources").Count()),
            new("Meter Reading", "/admin/meter-reading", ConfigRegistry.GetByModule("MeterReading").Count()),
            new("Outbox", "/admin/outbox", ConfigRegistry.GetByModule("Outbox").Count())
        ];
    }

    /// <summary>
    /// Starts all four refreshes before awaiting any of them, so they run concurrently and finish
    /// together.
    /// </summary>
    private async Task RefreshAllAsync()
    {
        var t1 = RefreshHealthAsync();
        var t2 = RefreshDbStatusAsync();
        var t3 = RefreshOutboxAsync();
        var t4 = RefreshConfigAsync();
        await Task.WhenAll(t1, t2, t3, t4);
    }

    /// <summary>
    /// One settings link: display title, target path and the setting count shown under the title.
    /// </summary>
    private record ModuleNav(string Title, string Href, int Count);

    /// <summary>
    /// A single static client shared by every instance of this component.
    /// </summary>
    private static readonly HttpClient _http = new();

    /// <summary>
    /// Calls the service's own /health endpoint and reads platform, environment and version from
    /// the JSON reply.
    /// </summary>
    private async Task RefreshHealthAsync()
    {
        try
        {
            // Trimming the trailing slash avoids a double slash when "/health" is appended.
            var baseUrl = Nav.BaseUri.TrimEnd('/');
            var response = await _http.GetAsync(baseUrl + "/health");
            // On a non-success status only the flag changes; platform, environment and version
            // keep their previous values, which start as empty strings.
            _healthOk = response.IsSuccessStatusCode;
            if (_healthOk)
            {
                var data = await response.Content.ReadFromJsonAsync<HealthResponse>();
                // A null body or null property becomes "unknown".
                _platform = data?.Platform ?? "unknown";
                _environment = data?.Environment ?? "unknown";
                _version = data?.Version ?? "unknown";
            }
        }
        catch { _healthOk = false; }
    }

    /// <summary>
    /// Shape of the health JSON; only Platform, Environment and Version are displayed.
    /// </summary>
    private record HealthResponse(string Status, string Platform, string Environment, string Version, DateTime Timestamp);

    /// <summary>
    /// Tries to open a connection to each database and records success or failure per name.
    /// </summary>
    private async Task RefreshDbStatusAsync()
    {
        // "rec", "inc" and "promun" are always checked; the three optional names are checked only
        // when SecureConfigStore returns a non-empty connection string for them. For example, if
        // only "exd" has one, four databases are checked.
        var optional = new HashSet<string> { "exd", "hrs", "arc" };
        var liveDbs = new[] { "rec", "inc", "promun", "exd", "hrs", "arc" }
            .Where(db => !optional.Contains(db) || !string.IsNullOrEmpty(SecureConfigStore.GetConnectionString(db)));

        var tasks = liveDbs.Select(async db =>
        {
            // The connection is disposed as soon as it opens; any exception marks that database as
            // not connected.
            try { using var _ = await ConnMgr.GetConnectionAsync(db); return new { Db = db, Connected = true }; }
            catch { return new { Db = db, Connected = false }; }
        });

        var results = await Task.WhenAll(tasks);
        // The names in the array are distinct, so ToDictionary cannot hit a duplicate key.
        _dbStatus = results.ToDictionary(r => r.Db, r => r.Connected);
        _dbTotal = _dbStatus.Count;
        _dbConnected = _dbStatus.Values.Count(v => v);
    }

    /// <summary>
    /// Sums pending and failed outbox messages across four databases and pushes the failed total to
    /// the shared badge service.
    /// </summary>
    private async Task RefreshOutboxAsync()
    {
        try
        {
            // "promun" and "arc" are not queried here.
            var dbs = new[] { "rec", "inc", "exd", "hrs" };
            var tasks = dbs.Select(async db =>
            {
                try
                {
                    // Pending and failed are fetched one after the other for each database, while
                    // the four databases run concurrently; a failure for one database counts as
                    // zero for both.
                    var pending = await OutboxRepo.GetAllMessagesAsync(db, OutboxMessageStatus.Pending, 1000);
                    var failed = await OutboxRepo.GetAllMessagesAsync(db, OutboxMessageStatus.Failed, 1000);
                    return new { Pending = pending.Count, Failed = failed.Count };
                }
                catch { return new { Pending = 0, Failed = 0 }; }
            });

            var results = await Task.WhenAll(tasks);
            _outboxPending = results.Sum(r => r.Pending);
            _outboxFailed = results.Sum(r => r.Failed);
            // The badge receives the same failed total shown on this card.
            OutboxBadge.Update(_outboxFailed);
        }
        catch { }
    }

    /// <summary>
    /// Compares the registry's known settings against the values stored in the repository.
    /// </summary>
    private async Task RefreshConfigAsync()
    {
        try
        {
            var allMeta = ConfigRegistry.All;
            _totalCount = allMeta.Count;
            var configs = await ConfigRepo.GetAllConfigsAsync();
            // Counts repository rows with a non-blank value whether or not their key is in the
            // registry. Example: 10 registry entries, 3 required; 5 stored rows, 4 non-blank,
            // covering 2 of the required keys, gives "4 / 10" and "1 required missing".
            _configuredCount = configs.Count(c => !string.IsNullOrWhiteSpace(c.ConfigValue));
            // Keys are matched case-insensitively against the registry keys.
            var configuredKeys = configs.Where(c => !string.IsNullOrWhiteSpace(c.ConfigValue))
                .Select(c => c.ConfigKey).ToHashSet(StringComparer.OrdinalIgnoreCase);
            _missingRequired = allMeta.Count(m => m.IsRequired && !configuredKeys.Contains(m.Key));
        }
        catch
        {
            // When the repository call fails, nothing counts as configured and every required
            // setting is reported missing.
            _totalCount = ConfigRegistry.All.Count;
            _configuredCount = 0;
            _missingRequired = ConfigRegistry.All.Count(m => m.IsRequired);
        }
    }

    /// <summary>
    /// Stops the periodic refresh when the component is removed.
    /// </summary>
    public void Dispose() => _refreshTimer?.Dispose();
}
