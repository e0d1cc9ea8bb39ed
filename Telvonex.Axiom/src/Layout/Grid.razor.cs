/*
 * Renders a CSS grid div around ChildContent. Its column count comes from a base Columns value
 * plus optional per-breakpoint overrides, and its gap comes from the GridGap enum. Class is
 * appended last.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class Grid : ComponentBase
{
    [Parameter]
    public RenderFragment ChildContent { get; set; } = default!;

    [Parameter]
    public int Columns { get; set; } = 1;

    [Parameter]
    public int? ColumnsSm { get; set; }

    [Parameter]
    public int? ColumnsMd { get; set; }

    [Parameter]
    public int? ColumnsLg { get; set; }

    [Parameter]
    public int? ColumnsXl { get; set; }

    [Parameter]
    public GridGap Gap { get; set; } = GridGap.Md;

    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"grid min-w-0 {ColumnsClass} {GapClass} {Class}");
        builder.AddContent(2, ChildContent);
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the base class followed by each breakpoint override that is set, in sm, md, lg, xl
    /// order. For example, Columns 1 and ColumnsMd 3 give "grid-cols-1 md:grid-cols-3".
    /// </summary>
    private string ColumnsClass
    {
        get
        {
            var classes = new List<string> { ColumnClass(Columns) };
            if (ColumnsSm is int sm) classes.Add(ColumnClass(sm, "sm"));
            if (ColumnsMd is int md) classes.Add(ColumnClass(md, "md"));
            if (ColumnsLg is int lg) classes.Add(ColumnClass(lg, "lg"));
            if (ColumnsXl is int xl) classes.Add(ColumnClass(xl, "xl"));
            return string.Join(" ", classes);

            static string ColumnClass(int columns, string? breakpoint = null)
            {
                var prefix = breakpoint == null ? "" : $"{breakpoint}:";
                // Values are clamped to 1 through 12 before matching. So 0 or a negative count
                // yields grid-cols-1, and 20 at the lg breakpoint yields lg:grid-cols-12; the
                // default arm therefore only ever sees 12.
                return Math.Clamp(columns, 1, 12) switch
                {
                    1 => $"{prefix}grid-cols-1",
                    2 => $"{prefix}grid-cols-2",
                    3 => $"{prefix}grid-cols-3",
                    4 => $"{prefix}grid-cols-4",
                    5 => $"{prefix}grid-cols-5",
                    6 => $"{prefix}grid-cols-6",
                    7 => $"{prefix}grid-cols-7",
                    8 => $"{prefix}grid-cols-8",
                    9 => $"{prefix}grid-cols-9",
                    10 => $"{prefix}grid-cols-10",
                    11 => $"{prefix}grid-cols-11",
                    _ => $"{prefix}grid-cols-12",
                };
            }
        }
    }

    /// <summary>
    /// Unlisted gap values fall back to the Md spacing.
    /// </summary>
    private string GapClass => Gap switch
    {
        GridGap.None => "gap-0",
        GridGap.Xs => "gap-1",
        GridGap.Sm => "gap-2",
        GridGap.Md => "gap-4",
        GridGap.Lg => "gap-6",
        GridGap.Xl => "gap-8",
        _ => "gap-4",
    };

    public enum GridGap { None, Xs, Sm, Md, Lg, Xl }
}
