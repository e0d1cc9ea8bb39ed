/*
 * Builds the admin page that lists each gated module with its on/off state, the number of registry
 * settings it has and a link to its configure page. OnInitializedAsync walks the fixed Modules
 * table, reads each module's saved gate value through ConfigRepo and falls back to ConfigRegistry
 * defaults, then fills _rows. BuildRenderTree shows placeholder rows while _isLoading is true, and
 * the table once loading clears it. The two methods share only _rows and _isLoading, and both are
 * set together at the end of loading, so the table never renders a partial list.
 */
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

[Route("/admin/features")]
public class FeaturesSettings : ComponentBase
{
    [Inject] private NavigationManager Nav { get; set; } = default!;
    [Inject] private ISdkConfigRepository ConfigRepo { get; set; } = default!;

    /// <summary>Modules whose gate lives at <c>Features.Modules.&lt;Name&gt;</c>.</summary>
    private static readonly (string Module, string Href)[] Modules =
    {
        ("Receipting",     "/admin/receipting"),
        ("Debtors",        "/admin/debtors"),
        ("Creditors",      "/admin/creditors"),
        ("MeterReading",   "/admin/meter-reading"),
        ("HumanResources", "/admin/human-resources"),
        ("Analytics",      "/admin/analytics"),
    };

    /// <summary>
    /// Starts true so that the first render, which happens before the repository reads finish,
    /// shows placeholder rows instead of an empty table.
    /// </summary>
    private bool _isLoading = true;
    /// <summary>
    /// Replaced as a whole rather than appended to, so a render during loading still sees the empty
    /// list; row order follows the Modules table.
    /// </summary>
    private List<ModuleRow> _rows = new();

    /// <summary>
    /// Shared by all four header cells; each cell adds only its own alignment class.
    /// </summary>
    private const string HeaderCellClass =
        "px-4 py-3 text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted";

    /// <summary>
    /// Sequence numbers identify source positions, not output items, so the loop bodies reuse the
    /// same numbers on every pass; keep them unique per call and increasing in code order when
    /// editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(2, "Modules - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.AddMarkupContent(3, "\n\n");

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Modules");
        builder.AddComponentParameter(6, "Description", "Module gates — toggle individual modules on each module's configure page.");
        builder.AddComponentParameter(7, "Icon", "cube");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();

        // Returns early so the card and the footer note are not rendered until loading finishes.
        if (_isLoading)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "space-y-2");
            // The count is a literal rather than Modules.Length, so adding a module does not add a
            // placeholder.
            for (var i = 0; i < 6; i++)
            {
                builder.AddMarkupContent(11, "<div class=\"h-12 animate-pulse rounded-md bg-surface-sunken\"></div>");
            }
            builder.CloseElement();
            return;
        }

        builder.OpenComponent<Card>(12);
        builder.AddComponentParameter(13, "Padded", false);
        builder.AddAttribute(14, "Body", (RenderFragment)(body =>
        {
            body.OpenElement(15, "table");
            body.AddAttribute(16, "class", "w-full text-sm");
            // The header row has no per-row data, so it is emitted as one block of raw markup.
            body.AddMarkupContent(17,
                "<thead><tr class=\"border-b border-border bg-surface-sunken/50\">" +
                $"<th class=\"{HeaderCellClass} text-left\">Module</th>" +
                $"<th class=\"{HeaderCellClass} text-left\">Status</th>" +
                $"<th class=\"{HeaderCellClass} text-right\">Settings</th>" +
                $"<th class=\"{HeaderCellClass} text-right\">&nbsp;</th>" +
                "</tr></thead>");

            body.OpenElement(18, "tbody");
            foreach (var row in _rows)
            {
                body.OpenElement(19, "tr");
                body.AddAttribute(20, "class", "border-b border-border-muted last:border-b-0 hover:bg-surface-sunken/30 transition-colors");

                body.OpenElement(21, "td");
                body.AddAttribute(22, "class", "px-4 py-2.5 font-medium text-text");
                body.AddContent(23, row.DisplayLabel);
                body.CloseElement();

                body.AddMarkupContent(24, "\n");

                body.OpenElement(25, "td");
                body.AddAttribute(26, "class", "px-4 py-2.5");
                body.OpenComponent<Badge>(27);
                // Success when the module is enabled and Neutral when it is disabled; the badge
                // text below uses the same flag.
                body.AddComponentParameter(28, "Variant", row.IsEnabled ? Badge.BadgeVariant.Success : Badge.BadgeVariant.Neutral);
                body.AddComponentParameter(29, "Size", Badge.BadgeSize.Sm);
                body.AddAttribute(30, "ChildContent", (RenderFragment)(badge =>
                    badge.AddContent(31, row.IsEnabled ? "Enabled" : "Disabled")));
                body.CloseComponent();
                body.CloseElement();

                body.AddMarkupContent(32, "\n");

                body.OpenElement(33, "td");
                body.AddAttribute(34, "class", "px-4 py-2.5 text-right font-mono text-text-muted");
                // Count of entries ConfigRegistry.GetByModule returned for this module, taken once
                // during loading.
                body.AddContent(35, row.SettingsCount);
                body.CloseElement();

                body.AddMarkupContent(36, "\n");

                body.OpenElement(37, "td");
                body.AddAttribute(38, "class", "px-4 py-2.5 text-right whitespace-nowrap");
                body.OpenElement(39, "a");
                // Href comes straight from the Modules table, so each entry's path has to match
                // that settings page's route, for example /admin/meter-reading.
                body.AddAttribute(40, "href", row.Href);
                body.AddAttribute(41, "class", "inline-flex items-center gap-1 text-accent hover:underline");
                body.AddMarkupContent(42, "\n    Configure\n    ");
                body.OpenComponent<Icon>(43);
                body.AddComponentParameter(44, "Name", "arrow-right");
                body.AddComponentParameter(45, "Size", 14);
                body.CloseComponent();
                body.CloseElement();
                body.CloseElement();

                body.CloseElement();
            }
            body.CloseElement();

            body.CloseElement();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(46,
            "<p class=\"mt-4 text-xs text-text-muted\">\n" +
            "        Modules default to enabled when no value is saved. Editing happens on each module's\n" +
            "        configure page (use the toggle at the top of that page). Module gates are read by both\n" +
            "        the admin UI and the gRPC interceptor — disabling a module also blocks its API calls.\n" +
            "    </p>");
    }

    protected override async Task OnInitializedAsync()
    {
        // Exactly one row is added per Modules entry, so the module count is the final size.
        var rows = new List<ModuleRow>(Modules.Length);

        foreach (var (module, href) in Modules)
        {
            // For example, MeterReading gives Features.Modules.MeterReading.
            var configKey = $"Features.Modules.{module}";

            // Modules default to enabled, so when nothing is saved we fall back
            // to the registry default.
            bool enabled;
            try
            {
                // Reads are awaited one module at a time, so load time grows with the number of
                // Modules entries.
                var cfg = await ConfigRepo.GetConfigAsync(configKey);
                var raw = cfg?.ConfigValue;
                // A non-empty saved value is compared with true, ignoring case: TRUE or True
                // enable the module, while yes, 1 or false disable it. A null config or an empty
                // value uses the registry default for the key, with true passed as the fallback.
                enabled = !string.IsNullOrEmpty(raw)
                    ? raw.Equals("true", StringComparison.OrdinalIgnoreCase)
                    : ConfigRegistry.GetBoolDefault(configKey, true);
            }
            catch
            {
                // Any exception from the lookup is handled like a missing value, so one failed
                // read still yields a row that uses the registry default.
                enabled = ConfigRegistry.GetBoolDefault(configKey, true);
            }

            // Counts registry entries by the plain module name, not by the Features key.
            var settingsCount = ConfigRegistry.GetByModule(module).Count();

            rows.Add(new ModuleRow(
                ModuleName: module,
                DisplayLabel: Humanize(module),
                Href: href,
                IsEnabled: enabled,
                SettingsCount: settingsCount));
        }

        // Both fields are set after the loop, so the render that follows switches from
        // placeholders to the full table in one step.
        _rows = rows;
        _isLoading = false;
    }

    /// <summary>
    /// Convert "HumanResources" → "Human Resources" by splitting at lowercase→uppercase boundaries.
    /// </summary>
    private static string Humanize(string moduleName)
        => System.Text.RegularExpressions.Regex.Replace(moduleName, "(?<=[a-z])(?=[A-Z])", " ");

    /// <summary>
    /// Snapshot built once per module in OnInitializedAsync; a gate changed elsewhere shows here
    /// only after the page initializes again.
    /// </summary>
    private record ModuleRow(
        string ModuleName,
        string DisplayLabel,
        string Href,
        bool IsEnabled,
        int SettingsCount);
}
