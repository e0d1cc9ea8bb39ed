/*
 * Holds one parameter row in a shape shared by every module's parameter table, and groups one
 * table's rows with the error, if any, that stopped reading them.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public sealed class SiteParameterRow
{
    public bool Own { get; set; }
    public string Label { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}

public sealed record SiteParameterTable(
    string Database,
    string Table,
    IReadOnlyList<SiteParameterRow> Rows,
    string? Error)
{
    /// <summary>
    /// A failed table still carries its database and table names, with an empty row list.
    /// </summary>
    public bool IsRead => Error == null;
}
