/*
 * Wraps a chart in a container with an optional header, and shows at most one overlay in the chart
 * area: loading first, then error, then empty. ChildContent renders inside an ErrorBoundary only
 * when none of the overlays applies. The header appears when there is a title or export is
 * enabled, and its popover calls ExportSvg or ExportPng. Each export imports a JavaScript module
 * the first time, caches it in _jsModule, and passes it the outer div held in _container plus
 * ExportFileName. DisposeAsync releases that cached module if an export ever imported one.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Telvonex.Axiom.Components.Charts;

/// <summary>
/// Chart container — the single wrapper for every chart and metric.
/// Provides a capture surface for SVG/PNG export, a <b>loading state</b>, an <b>empty state</b>, an
/// <b>inline error state</b> with retry, isolated chart rendering, and a matching header.
///
/// <para>
/// • Priority of transient states: <see cref="Loading"/> → <see cref="ErrorMessage"/> →
///   <see cref="IsEmpty"/> → the chart.<br/>
/// • The chart content is wrapped in an <c>ErrorBoundary</c>: a chart rendering error can't take
///   down the header/controls around it.
/// </para>
/// </summary>
public partial class ChartFrame : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// A non-empty Title renders the heading and also makes the whole header row appear.
    /// </summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>
    /// Shown only when the header row exists, which needs a non-empty Title or ShowExport; a
    /// Subtitle on its own is not displayed.
    /// </summary>
    [Parameter] public string? Subtitle { get; set; }
    /// <summary>
    /// Passed unchanged to both the SVG and PNG export calls; both formats default to "chart".
    /// </summary>
    [Parameter] public string ExportFileName { get; set; } = "chart";

    /// <summary>Shows a loading overlay in place of the chart.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>
    /// When null, the visible text falls back to "Loading…" while the overlay's aria-label falls
    /// back to "Loading chart".
    /// </summary>
    [Parameter] public string? LoadingMessage { get; set; }

    /// <summary>Shows an inline error with an optional retry in place of the chart.</summary>
    [Parameter] public string? ErrorMessage { get; set; }
    /// <summary>
    /// The Retry button is rendered only when this callback has a delegate; without one the error
    /// overlay shows just the message.
    /// </summary>
    [Parameter] public EventCallback OnRetry { get; set; }

    /// <summary>Shows an empty-state overlay in place of the chart.</summary>
    [Parameter] public bool IsEmpty { get; set; }
    /// <summary>
    /// Used as the empty overlay's heading and aria-label; ?? replaces only null, so an empty
    /// string gives an empty heading.
    /// </summary>
    [Parameter] public string? EmptyTitle { get; set; }
    /// <summary>
    /// Rendered only when non-empty.
    /// </summary>
    [Parameter] public string? EmptyMessage { get; set; }
    /// <summary>
    /// Icon name for the empty overlay; null falls back to "chart-line".
    /// </summary>
    [Parameter] public string? EmptyIcon { get; set; }

    /// <summary>Shows SVG / PNG export controls in the header.</summary>
    [Parameter] public bool ShowExport { get; set; }
    /// <summary>
    /// Rendered only when no overlay state is active, and then inside the ErrorBoundary.
    /// </summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>
    /// Appended to the outer div's class list; a null value concatenates as nothing.
    /// </summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Used only to import the export module, so no interop happens until an export button is
    /// clicked.
    /// </summary>
    [Inject] private IJSRuntime JS { get; set; } = null!;
    /// <summary>
    /// Holds the outermost div, which contains both the header and the chart area; this is the
    /// element the export functions receive.
    /// </summary>
    private ElementReference _container;
    /// <summary>
    /// Null until the first export; assigned by GetModule and released in DisposeAsync.
    /// </summary>
    private IJSObjectReference? _jsModule;

    /// <summary>
    /// Follows the same branch order as the overlay below, so the label always matches what is
    /// shown. For example, with Loading true and an ErrorMessage set, both the label and the
    /// overlay are the loading ones. The result is an empty string when no overlay applies, but it
    /// is only read inside the overlay branch.
    /// </summary>
    private string OverlayAriaLabel => Loading ? LoadingMessage ?? "Loading chart"
                                     : !string.IsNullOrEmpty(ErrorMessage) ? "Chart failed to load"
                                     : IsEmpty ? EmptyTitle ?? "No data"
                                     : "";

    /// <summary>
    /// ??= awaits the import only while _jsModule is null; once a reference has been assigned,
    /// later calls reuse it without importing again.
    /// </summary>
    private async Task<IJSObjectReference> GetModule() =>
        _jsModule ??= await JS.InvokeAsync<IJSObjectReference>("import", "./_content/Telvonex.Axiom/js/chart-export.js");

    /// <summary>
    /// Loads the module if needed, then calls its exportSvg with the captured container and file
    /// name; any interop exception is not caught here.
    /// </summary>
    private async Task ExportSvg()
    {
        var m = await GetModule();
        await m.InvokeVoidAsync("exportSvg", _container, ExportFileName);
    }

    /// <summary>
    /// Same path as ExportSvg but calls exportPng; both share the one cached module.
    /// </summary>
    private async Task ExportPng()
    {
        var m = await GetModule();
        await m.InvokeVoidAsync("exportPng", _container, ExportFileName);
    }

    /// <summary>
    /// Disposes the module only if an export ever imported it. The two catches stop disposal from
    /// throwing when the JavaScript side is already gone or the call is cancelled during teardown.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            if (_jsModule is not null)
                await _jsModule.DisposeAsync();
        }
        catch (JSDisconnectedException) { }
        catch (TaskCanceledException) { }
    }

    /// <summary>
    /// Builds the outer div, then the optional header, then the chart area. Sequence numbers are
    /// tied to source positions so the renderer can diff the branches, so they must stay unique and
    /// stable when this is edited.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "relative w-full min-h-[12rem] flex flex-col " + Class);
        // Reassigns _container on render; the export buttons are inside this div, so the reference
        // is set by the time one is clicked.
        __builder.AddElementReferenceCapture(2, __value => { _container = __value; });
        if (!string.IsNullOrEmpty(Title) || ShowExport)
        {
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "flex items-start justify-between gap-2 mb-2 shrink-0");
            // The min-w-0 wrapper holds the title and subtitle and lets their truncate classes
            // take effect inside the flex row.
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "min-w-0");
            if (!string.IsNullOrEmpty(Title))
            {
                __builder.OpenElement(7, "h3");
                __builder.AddAttribute(8, "class", "text-sm font-semibold text-text truncate");
                __builder.AddContent(9, Title);
                __builder.CloseElement();
            }
            if (!string.IsNullOrEmpty(Subtitle))
            {
                __builder.OpenElement(10, "p");
                __builder.AddAttribute(11, "class", "text-xs text-text-muted truncate");
                __builder.AddContent(12, Subtitle);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            // Popover anchored bottom-end; the Trigger fragment is the download icon button, and
            // ChildContent holds the two format buttons.
            if (ShowExport)
            {
                __builder.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Popover>(13);
                __builder.AddComponentParameter(14, nameof(global::Telvonex.Axiom.Components.Primitives.Popover.Placement), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Telvonex.Axiom.Components.Primitives.Popover.PopoverPlacement>(global::Telvonex.Axiom.Components.Primitives.Popover.PopoverPlacement.BottomEnd));
                __builder.AddAttribute(15, nameof(global::Telvonex.Axiom.Components.Primitives.Popover.Trigger), (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(16, "button");
                    __builder2.AddAttribute(17, "type", "button");
                    __builder2.AddAttribute(18, "aria-label", "Export chart");
                    __builder2.AddAttribute(19, "class", "h-7 w-7 inline-flex items-center justify-center rounded-md text-text-muted hover:bg-border-muted hover:text-text transition-colors");
                    __builder2.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Icon>(20);
                    __builder2.AddComponentParameter(21, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Name), "download-simple");
                    __builder2.AddComponentParameter(22, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(14));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                ));
                __builder.AddAttribute(23, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(24, "div");
                    __builder2.AddAttribute(25, "class", "p-1 flex flex-col min-w-32");
                    __builder2.OpenElement(26, "button");
                    __builder2.AddAttribute(27, "type", "button");
                    // Bound through an EventCallback with this as receiver, so the frame
                    // re-renders after the export task completes.
                    __builder2.AddAttribute(28, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<System.Threading.Tasks.Task>>(ExportSvg)));
                    __builder2.AddAttribute(29, "class", "px-3 py-1.5 text-xs text-left text-text hover:bg-border-muted rounded transition-colors");
                    __builder2.AddMarkupContent(30, "\r\n                                Download SVG\r\n                            ");
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(31, "\r\n                            ");
                    __builder2.OpenElement(32, "button");
                    __builder2.AddAttribute(33, "type", "button");
                    __builder2.AddAttribute(34, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<System.Threading.Tasks.Task>>(ExportPng)));
                    __builder2.AddAttribute(35, "class", "px-3 py-1.5 text-xs text-left text-text hover:bg-border-muted rounded transition-colors");
                    __builder2.AddMarkupContent(36, "\r\n                                Download PNG\r\n                            ");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }
        __builder.OpenElement(37, "div");
        __builder.AddAttribute(38, "class", "relative flex-1 min-h-0");
        // Any of the three states replaces the chart entirely, so ChildContent and its
        // ErrorBoundary leave the tree. When the state clears they are built fresh, which also
        // drops any earlier render error.
        if (Loading || IsEmpty || !string.IsNullOrEmpty(ErrorMessage))
        {
            __builder.OpenElement(39, "div");
            __builder.AddAttribute(40, "class", "absolute inset-0 flex items-center justify-center");
            // aria-busy is true only for loading; the error and empty overlays report false.
            __builder.AddAttribute(41, "aria-busy", Loading ? "true" : "false");
            __builder.AddAttribute(42, "aria-label", OverlayAriaLabel);
            __builder.OpenElement(43, "div");
            __builder.AddAttribute(44, "class", "flex flex-col items-center gap-2 text-center px-4 py-3 max-w-[80%]");
            __builder.AddAttribute(45, "style", "animation: axiom-fade-in 0.2s ease-out;");
            // This branch order sets the priority. Example: Loading and IsEmpty both true shows
            // only the spinner, and Loading with an ErrorMessage also shows only the spinner.
            if (Loading)
            {
                __builder.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Spinner>(46);
                __builder.AddComponentParameter(47, nameof(global::Telvonex.Axiom.Components.Primitives.Spinner.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Telvonex.Axiom.Components.Primitives.Spinner.SpinnerSize>(global::Telvonex.Axiom.Components.Primitives.Spinner.SpinnerSize.Md));
                __builder.AddComponentParameter(48, nameof(global::Telvonex.Axiom.Components.Primitives.Spinner.Class), "text-accent");
                __builder.CloseComponent();
                __builder.AddMarkupContent(49, "\r\n                        ");
                __builder.OpenElement(50, "p");
                __builder.AddAttribute(51, "class", "text-sm font-medium text-text mt-1");
                __builder.AddContent(52, LoadingMessage ?? "Loading…");
                __builder.CloseElement();
            }
            else if (!string.IsNullOrEmpty(ErrorMessage))
            {
                // Error state: warning icon, a fixed "Failed to load" heading, then the
                // ErrorMessage text itself.
                __builder.OpenElement(53, "div");
                __builder.AddAttribute(54, "class", "w-10 h-10 rounded-full bg-danger-muted flex items-center justify-center text-danger");
                __builder.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Icon>(55);
                __builder.AddComponentParameter(56, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Name), "warning-circle");
                __builder.AddComponentParameter(57, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(20));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(58, "\r\n                        ");
                __builder.AddMarkupContent(59, "<p class=\"text-sm font-semibold text-text\">Failed to load</p>\r\n                        ");
                __builder.OpenElement(60, "p");
                __builder.AddAttribute(61, "class", "text-xs text-text-muted");
                __builder.AddContent(62, ErrorMessage);
                __builder.CloseElement();
                if (OnRetry.HasDelegate)
                {
                    __builder.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Button>(63);
                    __builder.AddComponentParameter(64, nameof(global::Telvonex.Axiom.Components.Primitives.Button.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Telvonex.Axiom.Components.Primitives.Button.ButtonSize>(global::Telvonex.Axiom.Components.Primitives.Button.ButtonSize.Sm));
                    __builder.AddComponentParameter(65, nameof(global::Telvonex.Axiom.Components.Primitives.Button.Variant), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Telvonex.Axiom.Components.Primitives.Button.ButtonVariant>(global::Telvonex.Axiom.Components.Primitives.Button.ButtonVariant.Secondary));
                    __builder.AddComponentParameter(66, nameof(global::Telvonex.Axiom.Components.Primitives.Button.LeadingIcon), "arrow-clockwise");
                    // Adapts the argument-less OnRetry to the Button's MouseEventArgs callback, so
                    // the same handler runs on click.
                    __builder.AddComponentParameter(67, nameof(global::Telvonex.Axiom.Components.Primitives.Button.OnClick), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnRetry)));
                    __builder.AddAttribute(68, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                        __builder2.AddMarkupContent(69, "\r\n                                Retry\r\n                            ");
                    }
                    ));
                    __builder.CloseComponent();
                }
            }
            else if (IsEmpty)
            {
                // Empty state: icon, title, then the message only if one is set.
                __builder.OpenElement(70, "div");
                __builder.AddAttribute(71, "class", "w-10 h-10 rounded-full bg-border-muted flex items-center justify-center text-text-faint");
                __builder.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Icon>(72);
                __builder.AddComponentParameter(73, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Name), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(EmptyIcon ?? "chart-line"));
                __builder.AddComponentParameter(74, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(20));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(75, "\r\n                        ");
                __builder.OpenElement(76, "p");
                __builder.AddAttribute(77, "class", "text-sm font-semibold text-text");
                __builder.AddContent(78, EmptyTitle ?? "No data");
                __builder.CloseElement();
                if (!string.IsNullOrEmpty(EmptyMessage))
                {
                    __builder.OpenElement(79, "p");
                    __builder.AddAttribute(80, "class", "text-xs text-text-muted");
                    __builder.AddContent(81, EmptyMessage);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        else
        {
            // Catches exceptions thrown while rendering ChildContent and shows ErrorContent in the
            // chart area instead. The header sits outside the boundary, so it stays usable.
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Web.ErrorBoundary>(82);
            __builder.AddAttribute(83, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddContent(84, ChildContent);
            }
            ));
            // The caught exception (context) is not displayed; the message is fixed text.
            __builder.AddAttribute(85, "ErrorContent", (global::Microsoft.AspNetCore.Components.RenderFragment<System.Exception>)((context) => (__builder2) => {
                __builder2.OpenElement(86, "div");
                __builder2.AddAttribute(87, "class", "absolute inset-0 flex items-center justify-center");
                __builder2.AddAttribute(88, "aria-label", "Chart failed to render");
                __builder2.OpenElement(89, "div");
                __builder2.AddAttribute(90, "class", "flex flex-col items-center gap-2 text-center px-4 py-3 max-w-[80%]");
                __builder2.OpenElement(91, "div");
                __builder2.AddAttribute(92, "class", "w-10 h-10 rounded-full bg-danger-muted flex items-center justify-center text-danger");
                __builder2.OpenComponent<global::Telvonex.Axiom.Components.Primitives.Icon>(93);
                __builder2.AddComponentParameter(94, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Name), "warning-circle");
                __builder2.AddComponentParameter(95, nameof(global::Telvonex.Axiom.Components.Primitives.Icon.Size), global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(20));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(96, "\r\n                            ");
                __builder2.AddMarkupContent(97, "<p class=\"text-sm font-semibold text-text\">Chart unavailable</p>\r\n                            ");
                __builder2.AddMarkupContent(98, "<p class=\"text-xs text-text-muted\">\r\n                                This chart could not be displayed. The rest of the page is unaffected.\r\n                            </p>");
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
