/*
 * Supplies the row count and column widths for a loading placeholder table. Jitter turns a
 * column's base width into a per-cell width that varies by row and column yet comes out the same
 * on every render.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>
/// Loading placeholder shaped like a data table: a header row and ghost rows of jittered bars, sized to match the
/// 'Table' component (border-separated rows) so the layout doesn't shift when data lands. The bars' widths jitter so
/// it reads as text rather than a grid.
/// </summary>
public partial class SkeletonTable : ComponentBase
{
    /// <summary>Ghost rows to render. Defaults to 6.</summary>
    [Parameter] public int Rows { get; set; } = 6;

    /// <summary>One width per column, such as "22%"; percentage widths jitter more from a base of 30% up.</summary>
    [Parameter] public string[] ColumnWidths { get; set; } = ["22%", "45%", "8%", "55%"];

    /// <summary>
    /// A cell's width: the column base with a small deterministic wobble so the grid doesn't read perfectly regular.
    /// Widths are parsed as percentages and clamped to the 4–96% band; other widths are used as given.
    /// </summary>
    private string Jitter(int column, int row)
    {
        // The column must be less than the length of ColumnWidths, or this indexing throws.
        var width = ColumnWidths[column];
        // The width must end in '%' with a parseable number before it; widths such as "auto" or
        // "120px" come back unchanged.
        if (!width.EndsWith('%') || !double.TryParse(width[..^1], out var basePercent))
        {
            return width;
        }

        var range = basePercent >= 30 ? 12 : 4;
        // Row and column are non-negative, so the offset cycles through -2 to 2. For example, row
        // 1 and column 2 give (7+6)%5-2 = 1, so a 45% column with range 12 becomes 45+6 = 51%.
        var offset = ((row * 7) + (column * 3)) % 5 - 2;
        var value = Math.Clamp(basePercent + (offset * range / 2.0), 4, 96);
        // The format drops a trailing zero, so 51 prints as "51%" and 22.5 as "22.5%".
        return $"{value:0.#}%";
    }
}
