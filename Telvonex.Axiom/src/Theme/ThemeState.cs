/*
 * Holds the current theme mode, the resolved dark flag and tenant branding, raises OnChanged after
 * each change, and turns branding into accent CSS variables.
 */
using Microsoft.JSInterop;
using System.Text.Json;

namespace Telvonex.Axiom.Components.Theme;

public record TenantBranding(string AccentColor, string LogoUrl, string? AccentColorDark = null);

// Core theme state used as a cascading parameter
public sealed class ThemeState
{
    public ThemeMode Mode { get; private set; } = ThemeMode.Auto;
    public bool IsDark { get; private set; }
    public TenantBranding? Branding { get; private set; }

    // Hook set by ThemeProvider to allow ThemeToggle to change state
    public Func<ThemeMode, Task>? SetModeAsync { get; set; }

    public event Action? OnChanged;

    public void SetMode(ThemeMode mode, bool systemPrefersDark)
    {
        Mode = mode;
        // Light and Dark fix the result, while Auto follows the system preference passed in.
        IsDark = mode switch
        {
            ThemeMode.Light => false,
            ThemeMode.Dark => true,
            _ => systemPrefersDark,
        };
        OnChanged?.Invoke();
    }

    public void SetSystemPreference(bool prefersDark)
    {
        // Outside Auto an explicit mode wins, so the system preference is ignored and no event
        // fires.
        if (Mode == ThemeMode.Auto)
        {
            IsDark = prefersDark;
            OnChanged?.Invoke();
        }
    }

    public void SetBranding(TenantBranding branding)
    {
        Branding = branding;
        OnChanged?.Invoke();
    }

    public string GetAccentCssVariables()
    {
        // Without branding this returns an empty string, which ThemeProvider treats as nothing to
        // apply.
        if (Branding is null) return "";
        // In dark mode the dark accent is used, falling back to the main accent when it is null.
        var tokens = IsDark
            ? ColorUtils.DeriveAccentTokens(Branding.AccentColorDark ?? Branding.AccentColor, isDark: true)
            : ColorUtils.DeriveAccentTokens(Branding.AccentColor, isDark: false);

        return $"--color-accent:{tokens.Accent};--color-accent-hover:{tokens.AccentHover};" +
               $"--color-accent-muted:{tokens.AccentMuted};--color-accent-contrast:{tokens.AccentContrast};";
    }
}
