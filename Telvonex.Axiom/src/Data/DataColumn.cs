using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Data;

/// <summary>Describes one column of a <see cref="DataTable{TItem}"/>.</summary>
public class DataColumn<TItem>
{
    public string Title { get; set; } = "";

    /// <summary>Property accessor used for sorting, search and the default
    /// cell display.</summary>
    public Func<TItem, object?>? Property { get; set; }

    /// <summary>Custom cell render fragment. Takes precedence over
    /// <see cref="Property"/> for display.</summary>
    public RenderFragment<TItem>? Template { get; set; }

    public bool Sortable { get; set; }

    /// <summary>CSS width, e.g. <c>"120px"</c> or <c>"20%"</c>.</summary>
    public string? Width { get; set; }

    public ColumnAlign Align { get; set; }

    /// <summary>
    /// Any value other than Center or End, including the default, falls back to left alignment.
    /// </summary>
    public string AlignClass => Align switch
    {
        ColumnAlign.Center => "text-center",
        ColumnAlign.End    => "text-right",
        _                  => "text-left",
    };

    /// <summary>
    /// Returns null when no Property is set or the accessor yields null; search then skips this
    /// column and the cell renders empty.
    /// </summary>
    public string? GetValue(TItem item) =>
        Property?.Invoke(item)?.ToString();
}
