namespace Telvonex.Axiom.Components.Data;

/// <summary>
/// Horizontal alignment of a DataGrid column's cell content and its header label.
/// </summary>
public enum ColumnAlign
{
    /// <summary>Left-aligned (default).</summary>
    Start,
    /// <summary>Centered.</summary>
    Center,
    /// <summary>Right-aligned — typical for numbers.</summary>
    End,
}
