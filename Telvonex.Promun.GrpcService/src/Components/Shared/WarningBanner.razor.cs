/*
 * Finds the required configuration keys that have no non-blank value in Configs, checking every
 * registry entry or only Module's when Module is set, and stores them in _missingKeys.
 */
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

public partial class WarningBanner
{
    [Parameter]
    public string? Module { get; set; }

    [Parameter]
    public List<SdkConfig>? Configs { get; set; }

    private List<string> _missingKeys = [];

    protected override void OnParametersSet()
    {
        // Keys match without regard to case, and a whitespace-only value counts as missing.
        var configuredKeys = new HashSet<string>(
            (Configs ?? [])
                .Where(c => !string.IsNullOrWhiteSpace(c.ConfigValue))
                .Select(c => c.ConfigKey),
            StringComparer.OrdinalIgnoreCase);

        var required = string.IsNullOrEmpty(Module)
            ? ConfigRegistry.All.Where(m => m.IsRequired)
            : ConfigRegistry.GetByModule(Module).Where(m => m.IsRequired);

        _missingKeys = required
            .Where(m => !configuredKeys.Contains(m.Key))
            .Select(m => m.Key)
            .ToList();
    }
}
