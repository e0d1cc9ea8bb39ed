namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>Describes one sdk_configs key: its module, type, default, UI control and validation limits.</summary>
public sealed class ConfigMetadata
{
    public required string Key { get; init; }
    public required string Module { get; init; }
    public required string Type { get; init; }
    public string? DefaultValue { get; init; }
    public required string Label { get; init; }
    public string? Description { get; init; }
    public bool IsRequired { get; init; }
    public string InputType { get; init; } = InputControlType.Text;
    public decimal? MinValue { get; init; }
    public decimal? MaxValue { get; init; }
    public string[]? ValidValues { get; init; }
    public string? ValidationPattern { get; init; }
    /// <summary>Shown under a settings section's "Advanced" fold.</summary>
    public bool IsAdvanced { get; init; }
}
