/*
 * Renders and edits one module's settings. Loading starts from the registry's key list for the
 * module: each key gets an empty value, database rows then overwrite it, and the merged values are
 * snapshotted as originals so later edits can be counted as unsaved. The list is split into
 * essential and advanced groups by registry metadata and narrowed by a free-text filter that is
 * kept in sessionStorage under a per-module key. Each row is a ConfigCard whose save and reset
 * callbacks write through the repository, reload the configuration service and then update the
 * snapshot. Dropdown lookups load in parallel with the configs, and a lookup failure only raises a
 * warning banner.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

public partial class ConfigSection : ComponentBase
{
    [Inject] private ILogger<ConfigSection> Logger { get; set; } = default!;
    [Inject] private IJSRuntime JS { get; set; } = default!;
    [Inject] private IConfigLookupRepository LookupRepo { get; set; } = default!;
    [Inject] private IDatabaseConfigurationService ConfigService { get; set; } = default!;
    [Inject] private ISdkConfigRepository ConfigRepo { get; set; } = default!;

    /// <summary>
    /// Drives the registry query, the repository query, the lookup selection and the sessionStorage
    /// key.
    /// </summary>
    [Parameter] [EditorRequired] public string Module { get; set; } = "";
    [Parameter] public EventCallback<string> OnToast { get; set; }
    [Parameter] public EventCallback<string> OnError { get; set; }
    /// <summary>
    /// Receives the same list instance that the rows render from, not a copy made here.
    /// </summary>
    [Parameter] public EventCallback<List<SdkConfig>> OnConfigsLoaded { get; set; }

    private string _filterText = "";
    private List<SdkConfig> _configs = new();
    private List<SdkConfig> _essentialFiltered = new();
    private List<SdkConfig> _advancedFiltered = new();
    /// <summary>
    /// Last persisted value per key, matched case-insensitively, with null stored as "". Comparing
    /// it with each config's current value gives the unsaved count and the Save All set.
    /// </summary>
    private Dictionary<string, string> _originalValues = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Gets an entry only for keys whose lookup returned at least one item. Keys with no entry pass
    /// null LookupItems to their card.
    /// </summary>
    private Dictionary<string, List<LookupItem>> _dbLookups = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Starts true so the first render shows the skeleton until LoadConfigsAsync finishes.
    /// </summary>
    private bool _isLoading = true;
    private bool _isBusy;
    private bool _dbUnavailable;
    private string? _dbErrorMessage;
    private bool _lookupError;

    // Session persistence for the filter input — survives tab navigation within
    // the page (each module loads its own ConfigSection instance, which would
    // otherwise lose what the user typed).
    private bool _filterHydrated;
    /// <summary>
    /// Includes Module, so each module name stores its own filter value within the tab.
    /// </summary>
    private string FilterStorageKey => $"telvonex.promun.admin.filter.{Module}";

    /// <summary>
    /// Treats null and "" as equal. For example, original "5" with current "7" counts one, while a
    /// null current value against an original "" counts none.
    /// </summary>
    private int _dirtyCount => _configs.Count(c => (c.ConfigValue ?? "") != _originalValues.GetValueOrDefault(c.ConfigKey, ""));
    /// <summary>
    /// Whitespace-only values do not count as configured.
    /// </summary>
    private int _configuredCount => _configs.Count(c => !string.IsNullOrWhiteSpace(c.ConfigValue));

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Shows four pulsing placeholder rows while loading; the return skips the rest of the
        // markup.
        if (_isLoading)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "space-y-2");
            for (var i = 0; i < 4; i++)
            {
                builder.AddMarkupContent(2, "<div class=\"h-12 animate-pulse rounded-md bg-surface-sunken\"></div>");
            }
            builder.CloseElement();
            return;
        }

        // The list below still renders from the registry keys, and the message falls back to fixed
        // text when no exception message was stored.
        if (_dbUnavailable)
        {
            builder.OpenComponent<Alert>(3);
            builder.AddComponentParameter(4, "Variant", Alert.AlertVariant.Warning);
            builder.AddComponentParameter(5, "Class", "mb-3");
            builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(7, "Database error — ");
                content.AddContent(8, _dbErrorMessage ?? "showing registry defaults");
                content.AddContent(9, ". Connect the database to save changes.");
            }));
            builder.CloseComponent();
        }

        // Hidden while the database banner is shown, so only one warning appears at a time.
        if (_lookupError && !_dbUnavailable)
        {
            builder.OpenComponent<Alert>(10);
            builder.AddComponentParameter(11, "Variant", Alert.AlertVariant.Warning);
            builder.AddComponentParameter(12, "Class", "mb-3");
            builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(14, "Some dropdown lookups could not be loaded from the database. Dropdowns may show as text inputs instead.");
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "mb-3 flex items-center gap-3 flex-wrap");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "text-xs text-text-muted");
        builder.OpenElement(19, "span");
        builder.AddAttribute(20, "class", "font-mono");
        builder.AddContent(21, _configuredCount);
        builder.CloseElement();
        builder.AddContent(22, " of ");
        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "font-mono");
        builder.AddContent(25, _configs.Count);
        builder.CloseElement();
        builder.AddContent(26, " configured");
        builder.CloseElement();

        // Save All appears only when there are edits and the database loaded, and it is disabled
        // while a save or reset is running.
        if (_dirtyCount > 0 && !_dbUnavailable)
        {
            builder.OpenComponent<Badge>(27);
            builder.AddComponentParameter(28, "Variant", Badge.BadgeVariant.Warning);
            builder.AddComponentParameter(29, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(30, _dirtyCount);
                content.AddContent(31, " unsaved");
            }));
            builder.CloseComponent();

            builder.OpenComponent<Button>(33);
            builder.AddComponentParameter(34, "Variant", Button.ButtonVariant.Primary);
            builder.AddComponentParameter(35, "Size", Button.ButtonSize.Sm);
            builder.AddComponentParameter(36, "Disabled", _isBusy);
            builder.AddComponentParameter(37, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(SaveAllAsync)));
            builder.AddComponentParameter(38, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(39, "Save All");
            }));
            builder.CloseComponent();
        }

        builder.AddMarkupContent(40, "<div class=\"flex-1\"></div>");

        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "relative flex items-center");
        builder.OpenElement(43, "input");
        builder.AddAttribute(44, "class", "h-9 w-64 rounded-md border border-border bg-surface-raised pl-3 pr-8 text-sm text-text placeholder:text-text-faint focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent");
        builder.AddAttribute(45, "placeholder", "Filter...");
        builder.AddAttribute(46, "value", BindConverter.FormatValue(_filterText));
        // On each keystroke the binder stores the text, re-filters the groups and writes the text
        // to sessionStorage. SetUpdatesAttributeName lets Blazor track the value the browser
        // changes.
        builder.AddAttribute(47, "oninput", EventCallback.Factory.CreateBinder(this, new Func<string?, Task>(async value =>
        {
            _filterText = value ?? string.Empty;
            await PersistFilterAsync();
        }), _filterText));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();

        // The clear button appears only for a non-empty filter, and clearing also stores the empty
        // string.
        if (!string.IsNullOrEmpty(_filterText))
        {
            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "type", "button");
            builder.AddAttribute(50, "class", "absolute right-2 text-text-muted hover:text-text");
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                _filterText = string.Empty;
                _ = PersistFilterAsync();
            }));
            builder.AddAttribute(52, "aria-label", "Clear filter");
            builder.AddContent(53, "×");
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        if (_essentialFiltered.Count > 0)
        {
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "rounded-lg border border-border bg-surface-raised overflow-hidden");
            foreach (var config in _essentialFiltered)
            {
                builder.AddContent(56, RenderCard(config));
            }
            builder.CloseElement();
        }

        if (_advancedFiltered.Count > 0)
        {
            // A native details element, so the browser keeps the open or closed state and
            // group-open rotates the caret.
            builder.OpenElement(57, "details");
            builder.AddAttribute(58, "class", "mt-4 rounded-lg border border-border bg-surface-raised overflow-hidden group");

            builder.OpenElement(59, "summary");
            builder.AddAttribute(60, "class", "cursor-pointer select-none flex items-center gap-2 px-4 py-3 text-sm font-medium text-text-muted hover:text-text transition-colors");
            builder.OpenComponent<Icon>(61);
            builder.AddComponentParameter(62, "Name", "caret-right");
            builder.AddComponentParameter(63, "Size", 14);
            builder.AddComponentParameter(64, "Class", "transition-transform group-open:rotate-90");
            builder.CloseComponent();
            builder.AddContent(65, "Advanced (");
            builder.AddContent(66, _advancedFiltered.Count);
            builder.AddContent(67, ")");
            builder.AddMarkupContent(68, "<span class=\"ml-2 text-xs text-text-faint font-normal\">Tuning knobs for power users and troubleshooting</span>");
            builder.CloseElement();

            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "border-t border-border-muted");
            foreach (var config in _advancedFiltered)
            {
                builder.AddContent(72, RenderCard(config));
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        // With a blank filter and no configs, neither this message nor any list is shown.
        if (_essentialFiltered.Count == 0 && _advancedFiltered.Count == 0 && !string.IsNullOrWhiteSpace(_filterText))
        {
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "rounded-lg border border-dashed border-border p-6 text-center text-sm text-text-muted");
            builder.AddContent(75, "No settings match ");
            builder.OpenElement(76, "span");
            builder.AddAttribute(77, "class", "font-mono");
            builder.AddContent(78, "\"");
            builder.AddContent(79, _filterText);
            builder.AddContent(80, "\"");
            builder.CloseElement();
            builder.AddContent(81, ".");
            builder.CloseElement();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        // Both loads run at the same time and write to separate fields: lookups fill _dbLookups
        // and configs fill _configs.
        await Task.WhenAll(LoadLookups(), LoadConfigsAsync());
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // JS interop is only usable after rendering, so the saved filter is read here, and only
        // once, as guarded by _filterHydrated.
        if (firstRender && !_filterHydrated)
        {
            _filterHydrated = true;
            // sessionStorage is per-tab — fresh tabs get nothing back, which is
            // exactly the desired behaviour ("clear on app close"). Navigating
            // between modules within the same tab keeps the filter so the user
            // can lock onto a setting type and hop across modules.
            try
            {
                // Only a non-empty stored value is applied. StateHasChanged is needed because a
                // change made in OnAfterRenderAsync does not trigger a render by itself.
                if (await JS.InvokeAsync<string?>("sessionStorage.getItem", FilterStorageKey) is { Length: > 0 } saved)
                {
                    _filterText = saved;
                    ApplyFilter();
                    StateHasChanged();
                }
            }
            catch (JSDisconnectedException) { /* circuit closing — ignore */ }
        }
    }

    protected override void OnParametersSet()
    {
        // Recomputes both groups from the current _configs and _filterText whenever the parent
        // passes parameters.
        ApplyFilter();
    }

    private async Task PersistFilterAsync()
    {
        // Filters before the storage write, so the list updates even when the JS call fails on a
        // disconnected circuit.
        ApplyFilter();
        try { await JS.InvokeVoidAsync("sessionStorage.setItem", FilterStorageKey, _filterText ?? ""); }
        catch (JSDisconnectedException) { /* ignore */ }
    }

    /// <summary>Loads the lookup lists behind this module's lookup-backed keys (operator, machine, company).</summary>
    private Task LoadLookups()
    {
        // Starts only the lookups whose key belongs to this module. For example, a module
        // registering just CompanyCode starts one load, and with none of the keys WhenAll
        // completes at once.
        var keys = ConfigRegistry.GetByModule(Module).Select(m => m.Key).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var loads = new List<Task>();
        if (keys.Contains(ConfigKey.Receipting.OperatorCode)) loads.Add(LoadLookup(ConfigKey.Receipting.OperatorCode, LookupRepo.GetOperatorsAsync));
        if (keys.Contains(ConfigKey.Receipting.MachineNumber)) loads.Add(LoadLookup(ConfigKey.Receipting.MachineNumber, LookupRepo.GetMachinesAsync));
        if (keys.Contains(ConfigKey.System.CompanyCode)) loads.Add(LoadLookup(ConfigKey.System.CompanyCode, LookupRepo.GetCompaniesAsync));
        return Task.WhenAll(loads);
    }

    private async Task LoadLookup(string configKey, Func<CancellationToken, Task<List<LookupItem>>> loader)
    {
        var items = await SafeLoadLookup(loader);
        // An empty result, including the one returned after a failure, adds no entry, so that
        // key's card falls back to a text input.
        if (items.Count > 0)
        {
            _dbLookups[configKey] = items;
        }
    }

    private async Task<List<LookupItem>> SafeLoadLookup(Func<CancellationToken, Task<List<LookupItem>>> loader)
    {
        try
        {
            // Uses CancellationToken.None, so the load is never cancelled from here.
            return await loader(CancellationToken.None);
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ex, "Failed to load lookup data for module '{Module}'", Module);
            // Nothing in this component clears the flag, so it stays set once any lookup fails.
            _lookupError = true;
            return new List<LookupItem>();
        }
    }

    /// <summary>
    /// Public so the parent can trigger a reload. It rebuilds the list from the registry each time
    /// and clears the database-failure flag first.
    /// </summary>
    public async Task LoadConfigsAsync()
    {
        _isLoading = true;
        _dbUnavailable = false;

        // Sorted by key, with every value starting as "", so a key with no database row shows
        // empty.
        _configs = ConfigRegistry.GetByModule(Module).OrderBy(m => m.Key).Select(m => new SdkConfig
        {
            ConfigKey = m.Key,
            ConfigValue = "",
            ConfigType = m.Type,
            ModuleName = m.Module,
        }).ToList();

        try
        {
            var dbConfigs = await ConfigRepo.GetConfigsByModuleAsync(Module);
            // The repository keeps one row per key whatever its case, so ToDictionary sees no
            // duplicates.
            var dbLookup = dbConfigs.ToDictionary(c => c.ConfigKey, StringComparer.OrdinalIgnoreCase);

            // Database rows for keys that are not in the registry list are ignored.
            foreach (var config in _configs)
            {
                if (dbLookup.TryGetValue(config.ConfigKey, out var dbConfig))
                {
                    config.ConfigValue = dbConfig.ConfigValue;
                    config.ModifiedDate = dbConfig.ModifiedDate;
                }
            }
        }
        catch (Exception ex)
        {
            // On failure the list keeps the registry rows with empty values and the banner shows
            // the exception message.
            _dbUnavailable = true;
            _dbErrorMessage = ex.Message;
            Logger.LogError(ex, "Failed to load configs for module '{Module}' from database", Module);
        }

        // The snapshot is taken after the merge whether or not the query succeeded, so nothing
        // starts out as unsaved.
        _originalValues = _configs.ToDictionary(c => c.ConfigKey, c => c.ConfigValue ?? "", StringComparer.OrdinalIgnoreCase);
        ApplyFilter();
        // Awaited before _isLoading is cleared, so the skeleton remains until the parent's handler
        // returns.
        await OnConfigsLoaded.InvokeAsync(_configs);
        _isLoading = false;
    }

    private void ApplyFilter()
    {
        // Keys without metadata count as essential. The two conditions are complementary, so each
        // matching config lands in exactly one group.
        _essentialFiltered = _configs.Where(c =>
            Matches(c)
            && !(GetMeta(c.ConfigKey)?.IsAdvanced ?? false)).ToList();
        _advancedFiltered = _configs.Where(c =>
            Matches(c)
            && (GetMeta(c.ConfigKey)?.IsAdvanced ?? false)).ToList();
    }

    /// <summary>
    /// Passes the same SdkConfig instance that _configs holds, so any change to it shows up in the
    /// unsaved count and in Save All.
    /// </summary>
    private RenderFragment RenderCard(SdkConfig config)
    {
        return builder =>
        {
            builder.OpenComponent<ConfigCard>(0);
            builder.AddComponentParameter(1, "Config", config);
            builder.AddComponentParameter(2, "Meta", GetMeta(config.ConfigKey));
            builder.AddComponentParameter(3, "OriginalValue", _originalValues.GetValueOrDefault(config.ConfigKey, ""));
            builder.AddComponentParameter(4, "LookupItems", _dbLookups.GetValueOrDefault(config.ConfigKey));
            builder.AddComponentParameter(5, "IsBusy", _isBusy);
            builder.AddComponentParameter(6, "DbUnavailable", _dbUnavailable);
            builder.AddComponentParameter(7, "OnSave", EventCallback.Factory.Create(this, () => SaveConfig(config)));
            // The metadata is looked up again when reset is clicked, not when the card is built.
            builder.AddComponentParameter(8, "OnReset", EventCallback.Factory.Create(this, () => ResetToDefault(config, GetMeta(config.ConfigKey))));
            builder.CloseComponent();
        };
    }

    private bool Matches(SdkConfig c)
    {
        // A blank or whitespace filter matches every config.
        if (string.IsNullOrWhiteSpace(_filterText)) return true;
        var meta = GetMeta(c.ConfigKey);
        // Case-insensitive substring match on key, value, description or label. For example,
        // "port" matches a label "Port Number" even when the key differs.
        return c.ConfigKey.Contains(_filterText, StringComparison.OrdinalIgnoreCase)
            || (c.ConfigValue?.Contains(_filterText, StringComparison.OrdinalIgnoreCase) ?? false)
            || (meta?.Description?.Contains(_filterText, StringComparison.OrdinalIgnoreCase) ?? false)
            || (meta?.Label?.Contains(_filterText, StringComparison.OrdinalIgnoreCase) ?? false);
    }

    /// <summary>
    /// Returns null for a null key or an unregistered key instead of throwing.
    /// </summary>
    private static ConfigMetadata? GetMeta(string key) => key != null && ConfigRegistry.ByKey.TryGetValue(key, out var m) ? m : null;

    private async Task SaveConfig(SdkConfig config)
    {
        // Disables Save All and reaches every card through IsBusy; the finally block clears it on
        // every path.
        _isBusy = true;
        try
        {
            await ConfigRepo.SetConfigAsync(config);
            // The snapshot is updated only after both the write and the reload succeed, so a
            // failed save leaves the row counted as unsaved.
            await ConfigService.ReloadAsync();
            _originalValues[config.ConfigKey] = config.ConfigValue ?? "";
            // A successful write hides the database banner and lets Save All show again.
            _dbUnavailable = false;
            await OnToast.InvokeAsync($"Saved: {config.ConfigKey}");
        }
        catch (ConfigurationException ex)
        {
            // ConfigurationException is reported as a validation error, and any other exception as
            // a save failure. In both cases the return still runs the finally block.
            await OnError.InvokeAsync($"Validation error: {ex.Message}");
            return;
        }
        catch (Exception ex)
        {
            await OnError.InvokeAsync($"Save failed: {ex.Message}");
            return;
        }
        finally
        {
            _isBusy = false;
        }
    }

    private async Task SaveAllAsync()
    {
        // Materialised before the loop because each SaveConfig updates _originalValues. Each
        // failed save is reported through OnError and the loop moves on to the next key.
        var dirty = _configs.Where(c => (c.ConfigValue ?? "") != _originalValues.GetValueOrDefault(c.ConfigKey, "")).ToList();
        foreach (var config in dirty)
        {
            await SaveConfig(config);
        }
    }

    private async Task ResetToDefault(SdkConfig config, ConfigMetadata? meta)
    {
        // Keys without metadata do nothing and show no message.
        if (meta == null) return;
        _isBusy = true;
        try
        {
            // The default is written into the shared config before the save. If the save fails,
            // the row keeps the default while the snapshot keeps the old value, so it shows as
            // unsaved.
            config.ConfigValue = meta.DefaultValue ?? "";
            await ConfigRepo.SetConfigAsync(config);
            await ConfigService.ReloadAsync();
            _originalValues[config.ConfigKey] = config.ConfigValue;
            await OnToast.InvokeAsync($"Reset to default: {config.ConfigKey}");
        }
        catch (Exception ex)
        {
            await OnError.InvokeAsync($"Reset failed: {ex.Message}");
        }
        finally
        {
            _isBusy = false;
        }
    }
}
