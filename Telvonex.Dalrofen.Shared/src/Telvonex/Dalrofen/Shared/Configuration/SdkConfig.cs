/*
 * Holds plain data shapes for SDK configuration: a value and label pair whose init-only properties
 * are set through its constructor, and a mutable settings record whose string properties start
 * empty rather than null.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// SDK configuration key/value pair.
/// </summary>
public record LookupItem
{
    public LookupItem(string Value, string Label)
    {
        this.Value = Value;
        this.Label = Label;
    }

    public string Value
    {
        get;
        init;
    }

    public string Label
    {
        get;
        init;
    }
}

/// <summary>
/// POCO for SDK configuration.
/// </summary>
public class SdkConfig
{
    public string ConfigKey { get; set; } = string.Empty;
    public string ConfigValue { get; set; } = string.Empty;
    public string ConfigType { get; set; } = string.Empty;
    public string ModuleName { get; set; } = string.Empty;
    public DateTime? ModifiedDate { get; set; }
}
