/*
 * Reads a module's on/off gate from the config repository under the key
 * Features.Modules.{ModuleName}, shows it and writes changes back. Loading parses the stored
 * value, or uses the registry default (with true as the fallback) when the value is blank or the
 * read throws. Toggling saves the value, reloads the configuration service, then reports through
 * the optional callbacks.
 */
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>Section card that reads, displays, and toggles a module's enabled gate.</summary>
public partial class ModuleHeader
{
    // ── Parameters ────────────────────────────────────────────────────────────────

    [Parameter, EditorRequired]
    public string ModuleName { get; set; } = null!;

    [Parameter]
    public string? Label { get; set; }

    [Parameter]
    public string? Description { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter] public EventCallback<string> OnToast { get; set; }
    [Parameter] public EventCallback<string> OnError { get; set; }

    // ── Private fields ────────────────────────────────────────────────────────────

    [Inject] private ILogger<ModuleHeader> Logger { get; set; } = null!;
    [Inject] private IDatabaseConfigurationService ConfigService { get; set; } = null!;
    [Inject] private ISdkConfigRepository ConfigRepo { get; set; } = null!;

    /// <summary>
    /// Starts true so the card reads as enabled until loading ends; OnInitializedAsync overwrites
    /// it on success and on failure.
    /// </summary>
    private bool _isEnabled = true;
    private bool _isBusy;
    private bool _dbUnavailable;
    private string? _dbErrorMessage;
    private bool _loaded;

    // ── Computed properties ───────────────────────────────────────────────────────

    private string ConfigKey => $"Features.Modules.{ModuleName}";
    private string DisplayLabel => Label ?? Humanize(ModuleName);

    private string StripBorderClass =>
        _isEnabled ? "border-l-2 border-l-success"
                   : "border-l-2 border-l-text-muted bg-surface-sunken";

    // ── Lifecycle ─────────────────────────────────────────────────────────────────

    protected override async Task OnInitializedAsync()
    {
        try
        {
            var config = await ConfigRepo.GetConfigAsync(ConfigKey);
            // Only a non-empty stored value is parsed, and any text other than "true" in any case
            // counts as disabled: "True" enables, "yes" disables. A missing row or empty string
            // falls back to the registry default.
            _isEnabled = config?.ConfigValue is { Length: > 0 } v
                ? v.Equals("true", StringComparison.OrdinalIgnoreCase)
                : ConfigRegistry.GetBoolDefault(ConfigKey, fallback: true);
        }
        catch (Exception ex)
        {
            // A failed read is kept in these fields rather than rethrown, so the card still
            // renders with the default gate.
            _dbUnavailable = true;
            _dbErrorMessage = ex.Message;
            Logger.LogError(ex, "Failed to load module gate {ConfigKey}", ConfigKey);
            _isEnabled = ConfigRegistry.GetBoolDefault(ConfigKey, fallback: true);
        }

        _loaded = true;
    }

    private async Task ToggleAsync(bool newValue)
    {
        // Cleared in the finally block, so it returns to false whether the save succeeds or
        // throws.
        _isBusy = true;
        try
        {
            await ConfigRepo.SetConfigAsync(new SdkConfig
            {
                ConfigKey   = ConfigKey,
                ConfigValue = newValue ? "true" : "false",
                ConfigType  = "boolean",
                ModuleName  = "Features",
            });
            // _isEnabled changes only after both the save and the reload succeed; if either
            // throws, it keeps its old value and OnError gets the message.
            await ConfigService.ReloadAsync();
            _isEnabled = newValue;
            await (OnToast.HasDelegate
                ? OnToast.InvokeAsync($"{DisplayLabel} {(newValue ? "enabled" : "disabled")}")
                : Task.CompletedTask);
        }
        catch (Exception ex)
        {
            await (OnError.HasDelegate
                ? OnError.InvokeAsync($"Failed to toggle {DisplayLabel}: {ex.Message}")
                : Task.CompletedTask);
        }
        finally { _isBusy = false; }
    }

    /// <summary>"ExampleModule" → "Example Module".</summary>
    private static string Humanize(string moduleName) =>
        System.Text.RegularExpressions.Regex.Replace(moduleName, "(?<=[a-z])(?=[A-Z])", " ");
}
