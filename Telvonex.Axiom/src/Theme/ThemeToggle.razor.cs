/*
 * Lets the user pick or cycle the theme mode, keeping a local copy of the mode synced from the
 * cascaded ThemeState and passing changes to its SetModeAsync hook.
 */
using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Theme;

public partial class ThemeToggle : ComponentBase
{
    [CascadingParameter] public ThemeState? Theme { get; set; }
    [Parameter] public ToggleVariant Variant { get; set; } = ToggleVariant.Icon;

    public enum ToggleVariant { Icon, Segmented }

    private static readonly (ThemeMode, string, string)[] Options =
    [
        (ThemeMode.Auto, "monitor", "System theme"),
        (ThemeMode.Light, "sun", "Light mode"),
        (ThemeMode.Dark, "moon", "Dark mode"),
    ];

    private ThemeMode _currentMode = ThemeMode.Auto;

    private string ModeLabel => _currentMode switch
    {
        ThemeMode.Light => "Light mode",
        ThemeMode.Dark => "Dark mode",
        _ => "System theme",
    };

    protected override void OnParametersSet()
    {
        if (Theme is not null)
            _currentMode = Theme.Mode;
    }

    private async Task CycleMode()
    {
        // Cycles Auto to Light, Light to Dark, and Dark back to Auto.
        var next = _currentMode switch
        {
            ThemeMode.Auto => ThemeMode.Light,
            ThemeMode.Light => ThemeMode.Dark,
            _ => ThemeMode.Auto,
        };
        await SetMode(next);
    }

    private async Task SetMode(ThemeMode mode)
    {
        // Updated before awaiting so the toggle shows the new mode at once; without a Theme or
        // hook only this local value changes.
        _currentMode = mode;
        if (Theme?.SetModeAsync is not null)
            await Theme.SetModeAsync(mode);
    }
}
