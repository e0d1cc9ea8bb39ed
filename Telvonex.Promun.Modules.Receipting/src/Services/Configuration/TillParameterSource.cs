namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Where a till's parameters were taken from.
/// </summary>
public enum TillParameterSource
{
    /// <summary>
    /// Numeric values are fixed explicitly so a stored or serialized source keeps its meaning if
    /// members are reordered.
    /// </summary>
    SiteRow = 0,
    LegacyLabel = 1,
    TillDefault = 2
}
