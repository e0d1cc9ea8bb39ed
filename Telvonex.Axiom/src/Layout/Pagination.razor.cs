/*
 * Renders a page navigator with first, previous, next and last buttons, a numeric page input with
 * an "of N" total, and an optional "Showing X-Y of Z" line. The page count and item range come
 * from TotalItems, PageSize and a clamped copy of CurrentPage. Typing only fills a text buffer.
 * Enter, change or blur parse that buffer and pass it to GoToPage, which the buttons also use.
 * GoToPage clamps the target, updates CurrentPage and the buffer, then raises CurrentPageChanged.
 * OnParametersSet resyncs the buffer whenever the parent supplies parameters.
 */
using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Primitives.Button;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Layout;

/// <summary>
/// Page navigation control. Renders Previous / page-number entry / Next with
/// disabled states at the boundaries and an optional "Showing X-Y of Z" summary.
/// </summary>
public class Pagination : ComponentBase
{
    /// <summary>The 1-based current page. Supports `@bind-CurrentPage`.</summary>
    [Parameter] public int CurrentPage { get; set; } = 1;

    /// <summary>Total number of items across all pages (used for the "Showing X-Y of Z" summary).</summary>
    [Parameter] public int TotalItems { get; set; }

    /// <summary>Number of items per page. Used to derive the total page count.</summary>
    [Parameter] public int PageSize { get; set; } = 20;

    /// <summary>Fires when the user navigates to a new page.</summary>
    [Parameter] public EventCallback<int> CurrentPageChanged { get; set; }

    /// <summary>When true, renders the "Showing X-Y of Z" copy. Defaults to true.</summary>
    [Parameter] public bool ShowSummary { get; set; } = true;

    /// <summary>Accepted for API parity; the input-and-go control doesn't yet show surrounding page numbers.</summary>
    [Parameter] public int SiblingCount { get; set; } = 1;

    /// <summary>Extra CSS classes applied to the outer `<nav>`.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// PageSize is floored to 1 so the division never divides by zero, and the result is at least 1
    /// so an empty list still has one page. For example, 45 items at 20 per page gives ceil(2.25) =
    /// 3, and 0 items gives 1.
    /// </summary>
    private int TotalPages => Math.Max(1, (int)Math.Ceiling((double)TotalItems / Math.Max(1, PageSize)));

    /// <summary>
    /// An out-of-range CurrentPage from the parent is displayed as the nearest valid page, but the
    /// parameter itself is left unchanged.
    /// </summary>
    private int ClampedCurrentPage => Math.Clamp(CurrentPage, 1, TotalPages);

    /// <summary>
    /// Page 3 at 20 per page starts at item 41. With zero items this yields 0, so the summary reads
    /// "0-0 of 0".
    /// </summary>
    private int FirstItem => TotalItems == 0 ? 0 : ((ClampedCurrentPage - 1) * PageSize) + 1;

    /// <summary>
    /// Capped by TotalItems, so a partial last page reports correctly. Page 3 of 45 items gives
    /// min(45, 60) = 45.
    /// </summary>
    private int LastItem => Math.Min(TotalItems, ClampedCurrentPage * PageSize);

    /// <summary>
    /// A per-instance id keeps the hidden label's `for` pointing at this input when several
    /// paginators share a page.
    /// </summary>
    private readonly string _inputId = $"axiom-pagination-page-{Guid.NewGuid():N}";
    /// <summary>
    /// Holds raw typed text, which may be empty, non-numeric or out of range until it is committed.
    /// </summary>
    private string _pageText = "1";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "class", "flex items-center justify-between gap-4 flex-wrap min-w-0 " + Class);
        builder.AddAttribute(2, "aria-label", "Pagination");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "flex items-center gap-2 min-w-0");

        // Boundary checks use the clamped page, so an out-of-range parameter still disables the
        // correct buttons.
        RenderPageButton(builder, 5, "caret-line-left", "First page", ClampedCurrentPage <= 1, FirstPage);
        RenderPageButton(builder, 6, "caret-left", "Previous page", ClampedCurrentPage <= 1, PrevPage);

        builder.OpenElement(7, "label");
        builder.AddAttribute(8, "class", "sr-only");
        builder.AddAttribute(9, "for", _inputId);
        builder.AddContent(10, "Page number");
        builder.CloseElement();

        builder.OpenElement(11, "input");
        builder.AddAttribute(12, "id", _inputId);
        builder.AddAttribute(13, "type", "number");
        builder.AddAttribute(14, "min", "1");
        builder.AddAttribute(15, "max", TotalPages);
        builder.AddAttribute(16, "inputmode", "numeric");
        builder.AddAttribute(17, "value", _pageText);
        builder.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, HandleInput));
        // A single edit can commit on both change and blur. The second commit finds the target
        // equal to CurrentPage and only resets the text.
        builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, CommitPageInput));
        builder.AddAttribute(20, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, CommitPageInput));
        builder.AddAttribute(21, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
        builder.AddAttribute(22, "aria-label", "Current page");
        builder.AddAttribute(23, "class", "axiom-pagination-input h-8 w-16 rounded-md border border-border bg-surface-raised px-2 text-center text-sm font-medium text-text tabular-nums focus:border-accent focus:outline-none focus:ring-1 focus:ring-ring");
        builder.CloseElement();

        builder.OpenElement(24, "span");
        builder.AddAttribute(25, "class", "text-sm text-text-muted whitespace-nowrap");
        builder.AddContent(26, "of ");
        RenderEmphasis(builder, 27, TotalPages);
        builder.CloseElement();

        RenderPageButton(builder, 28, "caret-right", "Next page", ClampedCurrentPage >= TotalPages, NextPage);
        RenderPageButton(builder, 29, "caret-line-right", "Last page", ClampedCurrentPage >= TotalPages, LastPage);

        builder.CloseElement();

        if (ShowSummary)
        {
            builder.OpenElement(30, "p");
            builder.AddAttribute(31, "class", "text-sm text-text-muted");
            builder.AddContent(32, "Showing ");
            RenderEmphasis(builder, 33, FirstItem);
            builder.AddContent(34, "-");
            RenderEmphasis(builder, 35, LastItem);
            builder.AddContent(36, " of ");
            RenderEmphasis(builder, 37, TotalItems);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// The region scopes the inner sequence numbers 0-6, so the four button calls don't collide in
    /// the render tree.
    /// </summary>
    private void RenderPageButton(RenderTreeBuilder builder, int sequence, string icon, string ariaLabel, bool disabled, Func<Task> onClick)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<IconButton>(0);
        builder.AddComponentParameter(1, "Icon", icon);
        builder.AddComponentParameter(2, "AriaLabel", ariaLabel);
        builder.AddComponentParameter(3, "Variant", ButtonVariant.Secondary);
        builder.AddComponentParameter(4, "Size", ButtonSize.Sm);
        builder.AddComponentParameter(5, "Disabled", disabled);
        builder.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The region scopes the inner sequence numbers in the same way for each emphasised number.
    /// </summary>
    private static void RenderEmphasis(RenderTreeBuilder builder, int sequence, int value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "font-medium text-text");
        builder.AddContent(2, value);
        builder.CloseElement();
        builder.CloseRegion();
    }

    protected override void OnParametersSet()
    {
        // Any uncommitted typed text is discarded whenever the parent re-renders this component.
        _pageText = ClampedCurrentPage.ToString();
    }

    private Task FirstPage() => GoToPage(1);

    private Task PrevPage() => GoToPage(ClampedCurrentPage - 1);

    private Task NextPage() => GoToPage(ClampedCurrentPage + 1);

    private Task LastPage() => GoToPage(TotalPages);

    private async Task GoToPage(int page)
    {
        // Typed values outside the range are pulled in. With 3 pages, "99" becomes 3 and "0"
        // becomes 1.
        var target = Math.Clamp(page, 1, TotalPages);
        // The comparison uses the raw parameter. When nothing changes, only the buffer is
        // normalised, so "99" on page 3 redisplays "3" without raising the event.
        if (target == CurrentPage)
        {
            _pageText = target.ToString();
            return;
        }
        // Setting the page locally first updates the display even when the parent doesn't bind the
        // callback.
        CurrentPage = target;
        _pageText = target.ToString();
        await CurrentPageChanged.InvokeAsync(target);
    }

    // Typing in the input only updates the local buffer; navigation happens on
    // `change` (blur) or Enter, so each keystroke can't fire a fetch.
    private void HandleInput(ChangeEventArgs e) => _pageText = e.Value?.ToString() ?? string.Empty;

    private Task CommitPageInput()
    {
        // Empty or non-numeric text falls back to the current page, which restores the input's
        // displayed value.
        if (!int.TryParse(_pageText, out var requested))
        {
            requested = ClampedCurrentPage;
        }
        return GoToPage(requested);
    }

    private Task HandleKeyDown(KeyboardEventArgs e)
    {
        // Only Enter commits. Other keys leave the buffer to the oninput handler.
        if (e.Key != "Enter") return Task.CompletedTask;
        return CommitPageInput();
    }
}
