/*
 * Menu code-behind that marks links active against a normalized current path; GoTo navigates, then
 * raises OnNavigate. Subscribing to LocationChanged in OnInitialized rerenders the menu after each
 * navigation, and Dispose removes that handler.
 */
using Telvonex.Axiom.Components.Layout;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;

namespace Telvonex.Dalrofen.GrpcService.Components.Layout;

public partial class NavMenu : ComponentBase, IDisposable
{
    [Parameter]
    public EventCallback OnNavigate { get; set; }
    [Parameter]
    public int OutboxFailedCount { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; } = null!;

    private string CurrentPath
    {
        get
        {
            var uri = Navigation.ToBaseRelativePath(Navigation.Uri);
            // Query and fragment are dropped: "admin/users?tab=1" yields "/admin/users", and an
            // empty path yields "/".
            var parts = uri.Split(['?', '#'], 2);
            var path = parts[0].Trim('/');

            return string.IsNullOrWhiteSpace(path) ? "/" : "/" + path;
        }
    }

    protected override void OnInitialized()
    {
        Navigation.LocationChanged += HandleLocationChanged;
    }

    private bool IsActive(string href, bool exact = false)
    {
        if (!exact)
            return CurrentPath.StartsWith(href, StringComparison.OrdinalIgnoreCase);

        return string.Equals(CurrentPath, href, StringComparison.OrdinalIgnoreCase);
    }

    private async Task GoTo(string href)
    {
        Navigation.NavigateTo(href);
        await OnNavigate.InvokeAsync();
    }

    private void HandleLocationChanged(object? sender, LocationChangedEventArgs e)
    {
        // The rerender goes through InvokeAsync because the event may fire outside the renderer's
        // context.
        _ = InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        Navigation.LocationChanged -= HandleLocationChanged;
    }
}
