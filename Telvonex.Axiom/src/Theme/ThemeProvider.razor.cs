/*
 * Loads the saved theme mode and the browser's light or dark preference on first render, feeds
 * them and any tenant branding into a ThemeState, and writes the resulting dark class and accent
 * variables to the page through a JS module. Later changes come either from the browser through
 * OnSystemThemeChanged or from SetMode, which ThemeState exposes as its SetModeAsync hook, and
 * both paths end in ApplyThemeToDocument.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Telvonex.Axiom.Components.Theme;

public partial class ThemeProvider : ComponentBase, IAsyncDisposable
{
    [Inject] private IJSRuntime JS { get; set; } = null!;
    [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;

    [Parameter] public RenderFragment ChildContent { get; set; } = null!;
    [Parameter] public TenantBranding? Branding { get; set; }

    private readonly ThemeState _themeState = new();
    private IJSObjectReference? _jsModule;
    private DotNetObjectReference<ThemeProvider>? _dotNetRef;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // JS interop is only usable after rendering, so setup runs once, on the first render.
        if (!firstRender) return;

        _jsModule = await JS.InvokeAsync<IJSObjectReference>(
            "import", "./_content/Telvonex.Axiom/js/theme.js");

        _dotNetRef = DotNetObjectReference.Create(this);

        // Load persisted preference
        var stored = await LocalStorage.GetItemAsStringAsync("theme-mode");
        // Any stored value other than light or dark, including no stored value, falls back to
        // Auto.
        var mode = stored switch
        {
            "light" => ThemeMode.Light,
            "dark" => ThemeMode.Dark,
            _ => ThemeMode.Auto,
        };

        // Detect system preference
        var sysTheme = await _jsModule.InvokeAsync<string>("getSystemTheme");
        var systemDark = sysTheme == "dark";

        // Hands JS a reference to this component so it can call OnSystemThemeChanged when the
        // system preference changes.
        await _jsModule.InvokeVoidAsync("onSystemThemeChange", _dotNetRef);

        if (Branding is not null)
            _themeState.SetBranding(Branding);

        _themeState.SetModeAsync = SetMode;
        _themeState.SetMode(mode, systemDark);

        await ApplyThemeToDocument();

        // Subscribed after the initial SetBranding and SetMode calls, so those run no handler and
        // the page is updated once by the explicit call above.
        _themeState.OnChanged += async () =>
        {
            await ApplyThemeToDocument();
            await InvokeAsync(StateHasChanged);
        };
    }

    [JSInvokable]
    public async Task OnSystemThemeChanged(bool prefersDark)
    {
        _themeState.SetSystemPreference(prefersDark);
        await ApplyThemeToDocument();
        await InvokeAsync(StateHasChanged);
    }

    public async Task SetMode(ThemeMode mode)
    {
        var value = mode switch
        {
            ThemeMode.Light => "light",
            ThemeMode.Dark => "dark",
            _ => "auto",
        };
        await LocalStorage.SetItemAsStringAsync("theme-mode", value);

        // Only Auto reads the system theme, because ThemeState ignores this flag for Light and
        // Dark; Auto without a loaded module counts as light.
        var systemDark = false;
        if (mode == ThemeMode.Auto && _jsModule is not null)
        {
            var sysTheme = await _jsModule.InvokeAsync<string>("getSystemTheme");
            systemDark = sysTheme == "dark";
        }

        _themeState.SetMode(mode, systemDark);
    }

    private async Task ApplyThemeToDocument()
    {
        if (_jsModule is null) return;
        await _jsModule.InvokeVoidAsync("applyThemeClass", _themeState.IsDark);

        var cssVars = _themeState.GetAccentCssVariables();
        if (!string.IsNullOrEmpty(cssVars))
            await _jsModule.InvokeVoidAsync("applyAccentStyle", cssVars);
    }

    public async ValueTask DisposeAsync()
    {
        _dotNetRef?.Dispose();
        // Ignores the exceptions that module disposal can raise when the JS side is gone, so
        // disposal still completes.
        try
        {
            if (_jsModule is not null)
                await _jsModule.DisposeAsync();
        }
        catch (JSDisconnectedException) { }
        catch (TaskCanceledException) { }
    }
}
