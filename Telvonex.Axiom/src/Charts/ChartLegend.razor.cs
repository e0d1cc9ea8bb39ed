/*
 * Renders one button per series that adds or removes that series' index in a hidden set. Each
 * click builds a new set, stores it locally and reports it through HiddenIndicesChanged, so a
 * parent can bind it two-way and pass it on to a chart. Hidden entries are positions in Series,
 * not names.
 */
using Microsoft.AspNetCore.Components;

namespace Telvonex.Axiom.Components.Charts;

/// <summary>
/// Interactive legend. Clicking a series toggles its visibility; the updated set of hidden
/// series indices is reported through <see cref="HiddenIndicesChanged"/>.
/// </summary>
public partial class ChartLegend : ComponentBase
{
    [Parameter, EditorRequired] public IReadOnlyList<ChartSeries> Series { get; set; } = null!;
    [Parameter] public HashSet<int>? HiddenIndices { get; set; }
    [Parameter] public EventCallback<HashSet<int>> HiddenIndicesChanged { get; set; }
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// HashSet.Add returns false when the index is already present, and then the index is removed.
    /// Example: {1} toggled at 1 gives {}, and toggled at 2 gives {1,2}. Assigning HiddenIndices
    /// here keeps the legend in step even when no parent binds the callback.
    /// </summary>
    private async Task Toggle(int index)
    {
        var next = HiddenIndices is null
            ? new HashSet<int>()
            : new HashSet<int>(HiddenIndices); // copy so the child chart receives a new reference

        if (!next.Add(index))
        {
            next.Remove(index);
        }

        HiddenIndices = next;
        await HiddenIndicesChanged.InvokeAsync(next);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "flex flex-wrap items-center gap-x-4 gap-y-1.5 " + Class);
        for (var idx = 0; idx < Series.Count; idx++)
        {
            // Copies the counter before the lambda captures it. A for-loop variable is shared
            // across iterations, so capturing idx would make every button toggle Series.Count.
            var i = idx;
            var series = Series[i];
            var hidden = HiddenIndices?.Contains(i) ?? false;
            var color = ChartPalette.GetSeriesColor(series, i);
            __builder.OpenElement(2, "button");
            __builder.AddAttribute(3, "type", "button");
            __builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::System.Threading.Tasks.Task>(
                () => Toggle(i)
            )));
            // aria-pressed is "true" while the series is visible and "false" once it is hidden.
            __builder.AddAttribute(5, "aria-pressed", hidden ? "false" : "true");
            __builder.AddAttribute(6, "class", "group inline-flex items-center gap-2 text-xs font-medium transition-opacity\r\n                       " + (hidden ? "opacity-40 hover:opacity-60" : "hover:opacity-70"));
            __builder.OpenElement(7, "span");
            __builder.AddAttribute(8, "class", "w-3 h-3 rounded-sm shrink-0 transition-colors");
            __builder.AddAttribute(9, "style", "background-color:" + (hidden ? "transparent" : color) + "; border: 1.5px solid " + color + ";");
            __builder.CloseElement();
            __builder.AddMarkupContent(10, "\r\n            ");
            __builder.OpenElement(11, "span");
            __builder.AddAttribute(12, "class", hidden ? "text-text-muted line-through" : "text-text");
            __builder.AddContent(13, series.Name);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}
