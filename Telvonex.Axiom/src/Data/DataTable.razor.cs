/*
 * Renders a generic table from column definitions and runs search, sort, paging and selection
 * either in the component or, when TotalCount is set, through events the consumer answers by
 * re-fetching. Rows flow from Items through FilteredItems (search, then sort) and PagedItems (page
 * slice) into BuildRenderTree, which also writes the header, the loading or empty row and the
 * footer. The private fields keep the user's choices between renders, and the handlers only change
 * those fields or raise callbacks. Every callback is created with this as receiver, so the
 * component re-renders after each handler finishes.
 */
using Telvonex.Axiom.Components.Forms;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Data;

/// <summary>
/// Data table with column-definition API, optional search/sort/pagination,
/// row selection, and a default empty state.
/// </summary>
public class DataTable<TItem> : ComponentBase
{
    /// <summary>
    /// Current search filter; empty or whitespace-only text turns filtering off in FilteredItems.
    /// </summary>
    private string _searchText = "";
    /// <summary>
    /// Column last clicked for sorting, compared by reference in ToggleSort and for the header
    /// arrow; while null, rows keep the order of Items.
    /// </summary>
    private DataColumn<TItem>? _sortColumn;
    private bool _sortAsc = true;
    /// <summary>
    /// Zero-based page for client-side paging only; in server-side mode CurrentPageIndex reads Page
    /// instead.
    /// </summary>
    private int _currentPage;
    /// <summary>
    /// Rows per page used for slicing, for TotalPages and as the selector's value; set from
    /// PageSize in OnInitialized, then changed only by HandlePageSizeSelect.
    /// </summary>
    private int _pageSize;
    /// <summary>
    /// Selected rows matched by TItem's default equality, so for records two rows with equal values
    /// count as one; entries stay across searches and page changes.
    /// </summary>
    private readonly HashSet<TItem> _selectedItems = [];
    /// <summary>
    /// State of the header checkbox, kept in step by ToggleSelect and ToggleSelectAll rather than
    /// worked out at render time.
    /// </summary>
    private bool _allSelected;

    /// <summary>
    /// Used by HandleRowClick to follow RowHref.
    /// </summary>
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    // ─── Parameters ───

    /// <summary>The rows to display. With server-side pagination (supply
    /// <see cref="TotalCount"/>), pass only the current page's rows.</summary>
    [Parameter] public IEnumerable<TItem> Items { get; set; } = [];
    [Parameter] public List<DataColumn<TItem>> Columns { get; set; } = [];
    [Parameter] public bool Sortable { get; set; }
    [Parameter] public bool Paginated { get; set; }
    [Parameter] public bool Searchable { get; set; }
    [Parameter] public bool Selectable { get; set; }
    [Parameter] public bool Loading { get; set; }
    /// <summary>Initial page size when paging.</summary>
    [Parameter] public int PageSize { get; set; } = 10;
    /// <summary>Page-size presets offered in the footer selector, shown when
    /// the footer is visible and more than one option is given. Selecting a
    /// size returns to the first page.</summary>
    [Parameter] public int[] PageSizeOptions { get; set; } = [10, 20, 50, 100];
    [Parameter] public RenderFragment? EmptyState { get; set; }
    [Parameter] public EventCallback<TItem> OnRowClick { get; set; }
    /// <summary>Makes rows navigate to the given URL when clicked, after
    /// <see cref="OnRowClick"/> has run.</summary>
    [Parameter] public Func<TItem, string>? RowHref { get; set; }
    [Parameter] public string? Class { get; set; }
    /// <summary>Compact density — smaller vertical padding on cells and
    /// column headers.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>CSS max-height (e.g. <c>"24rem"</c>, <c>"60vh"</c>). When
    /// set, the table scrolls vertically.
    /// Use with <see cref="StickyHeader"/> to keep headers pinned.</summary>
    [Parameter] public string? MaxHeight { get; set; }
    /// <summary>Makes the column header row sticky at the top while the body
    /// scrolls. Requires <see cref="MaxHeight"/> to be set.</summary>
    [Parameter] public bool StickyHeader { get; set; }

    /// <summary>When set, the table operates in server-side mode:
    /// <see cref="Items"/> holds the current page's rows and this is the
    /// total row count across all pages, so the item count and
    /// <see cref="TotalPages"/> read the total rather than the page.
    /// Requires <see cref="Page"/> and <see cref="OnPageChanged"/>.
    /// Use the <c>{TItem}</c> generic attribute, e.g.
    /// <c>&lt;DataTable TItem="Order" TotalCount="totalCount" …&gt;</c>,
    /// so the sort callback is typed.</summary>
    [Parameter] public int? TotalCount { get; set; }
    /// <summary>Zero-based current page, bound in server-side mode. In
    /// server-side mode the table shows the page-size selector and
    /// Previous/Next controls (do not also set <see cref="Paginated"/>).
    /// </summary>
    [Parameter] public int Page { get; set; }
    [Parameter] public EventCallback<int> OnPageChanged { get; set; }
    /// <summary>Server-side mode: raised when the user picks another page
    /// size. The table also resets to page 0 — fetch page 0 with the new
    /// size.</summary>
    [Parameter] public EventCallback<int> OnPageSizeChanged { get; set; }
    /// <summary>Server-side mode: raised on sort toggle with the sorted
    /// column and direction (<c>true</c> = ascending); re-fetch.</summary>
    [Parameter] public EventCallback<(DataColumn<TItem> Column, bool Ascending)> OnSortChanged { get; set; }

    /// <summary>
    /// OnInitialized runs once per component instance, so a later PageSize from the parent does not
    /// replace a size the user picked.
    /// </summary>
    protected override void OnInitialized() => _pageSize = PageSize;

    /// <summary>
    /// Any TotalCount value, including 0, switches the table to server-side mode.
    /// </summary>
    private bool ServerSide => TotalCount.HasValue;
    private int CurrentPageIndex => ServerSide ? Page : _currentPage;

    /// <summary>colspan for the empty-state row — data columns plus the
    /// checkbox column when selectable.</summary>
    private int ColSpan => Columns.Count + (Selectable ? 1 : 0);
    private string HeadPadY => Compact ? "py-2" : "py-3";
    private string CellPadY => Compact ? "py-1.5" : "py-3";
    /// <summary>
    /// Sticky positioning only pins the header when MaxHeight creates a vertical scroll container,
    /// so both settings are required.
    /// </summary>
    private string StickyClass =>
        StickyHeader && MaxHeight != null ? "sticky top-0 z-10 bg-surface-sunken" : "";

    /// <summary>Total row count for the footer, whichever side it lives on.</summary>
    private int ItemCount => ServerSide ? TotalCount ?? 0 : FilteredItems.Count();

    /// <summary>Whether to show the footer with page-size / paginator: a
    /// client-side <see cref="Paginated"/> table or a server-side one, with
    /// at least one row.</summary>
    private bool ShowFooter => (Paginated || ServerSide) && !Loading && ItemCount > 0;

    /// <summary>
    /// Deferred query rebuilt on every access and re-run on every enumeration, so ItemCount,
    /// PagedItems and the selection methods always see the current search and sort.
    /// </summary>
    private IEnumerable<TItem> FilteredItems
    {
        get
        {
            IEnumerable<TItem> items = Items;
            // Search runs before sort, so only the matching rows are ordered.
            if (!string.IsNullOrWhiteSpace(_searchText))
            {
                // A row matches when any column's text value contains the search text, ignoring
                // case; for example "mar" matches a Label of "Mar". Columns without Property yield
                // null and never match.
                items = items.Where(item =>
                    Columns.Any(c => c.GetValue(item)?.Contains(_searchText, StringComparison.OrdinalIgnoreCase) == true));
            }
            // A sortable column without Property leaves the rows unsorted even after its header is
            // clicked.
            if (_sortColumn?.Property is not null)
            {
                // Comparable values (numbers, dates) sort by their own order; other values
                // compare by their string form; null values sort by a null key.
                items = _sortAsc
                    ? items.OrderBy(i => SortKey(_sortColumn.Property(i)))
                    : items.OrderByDescending(i => SortKey(_sortColumn.Property(i)));
            }
            return items;
        }
    }

    /// <summary>
    /// IComparable values such as int, decimal, DateTime or string stay as keys, so 9 sorts before
    /// 10; other objects sort by their ToString text, and null stays null, which the default
    /// comparer places first in ascending order.
    /// </summary>
    private static object? SortKey(object? value) => value is IComparable ? value : value?.ToString();

    private IEnumerable<TItem> PagedItems
    {
        get
        {
            // Server-side: the caller already sliced to one page.
            if (ServerSide) return Items;
            // Without paging, every filtered row is rendered.
            if (!Paginated) return FilteredItems;
            // Example: 45 filtered rows, _pageSize 20, _currentPage 2 gives Skip(40).Take(20),
            // which yields rows 41 to 45.
            return FilteredItems.Skip(_currentPage * _pageSize).Take(_pageSize);
        }
    }

    /// <summary>
    /// Example: 45 items at 20 per page gives ceil(2.25) = 3 pages; 0 items still gives 1, so the
    /// Next button's bound TotalPages - 1 never falls below 0.
    /// </summary>
    private int TotalPages => Math.Max(1, (int)Math.Ceiling((double)ItemCount / _pageSize));

    /// <summary>
    /// Sequence numbers are fixed literals tied to source positions, and loops reuse the same
    /// numbers for every row, which is how the renderer's diff matches old and new frames; numbers
    /// computed at run time would defeat that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // A null Class adds nothing, because string concatenation treats null as empty.
        builder.AddAttribute(1, "class", "bg-surface-raised border border-border rounded-lg overflow-hidden " + Class);

        if (Searchable)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "p-3 border-b border-border-muted");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "relative");
            builder.OpenComponent<Icon>(6);
            builder.AddComponentParameter(7, "Name", "magnifying-glass");
            builder.AddComponentParameter(8, "Size", 16);
            builder.AddComponentParameter(9, "Class", "absolute left-3 top-1/2 -translate-y-1/2 text-text-faint");
            builder.CloseComponent();
            builder.AddMarkupContent(10, "\r\n                ");
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "type", "text");
            // Fires on every keystroke, so filtering follows the text as it is typed.
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSearch));
            builder.AddAttribute(14, "placeholder", "Search...");
            builder.AddAttribute(15, "class", "w-full h-9 rounded-md border border-border bg-surface pl-9 pr-3 text-sm text-text\r\n                              placeholder:text-text-faint focus:outline-none focus:ring-2 focus:ring-ring");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Scroll container and table
        builder.OpenElement(16, "div");
        // Horizontal scrolling is always on; vertical scrolling only when MaxHeight caps the
        // height.
        builder.AddAttribute(17, "class", "overflow-x-auto " + (MaxHeight != null ? "overflow-y-auto" : ""));
        builder.AddAttribute(18, "style", MaxHeight != null ? "max-height:" + MaxHeight : "");
        builder.OpenElement(19, "table");
        builder.AddAttribute(20, "class", "w-full text-sm");

        // Header row
        builder.OpenElement(21, "thead");
        builder.OpenElement(22, "tr");
        builder.AddAttribute(23, "class", "border-b border-border bg-surface-sunken/50");
        // The extra header cell lines up with the checkbox cell in each body row and is counted in
        // ColSpan.
        if (Selectable)
        {
            builder.OpenElement(24, "th");
            builder.AddAttribute(25, "class", "w-10 px-3 " + HeadPadY + " " + StickyClass);
            builder.OpenComponent<Checkbox>(26);
            builder.AddComponentParameter(27, "Value", _allSelected);
            builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, ToggleSelectAll));
            builder.CloseComponent();
            builder.CloseElement();
        }
        foreach (var col in Columns)
        {
            builder.OpenElement(29, "th");
            builder.AddAttribute(30, "class", "px-4 " + HeadPadY + " font-medium text-text-muted " + col.AlignClass + " " + StickyClass);
            builder.AddAttribute(31, "style", col.Width != null ? "width:" + col.Width : "");
            // Both the table-wide Sortable and the column's own Sortable must be true; otherwise
            // the title is plain text and cannot be clicked.
            if (col.Sortable && Sortable)
            {
                builder.OpenElement(32, "button");
                builder.AddAttribute(33, "type", "button");
                // Each foreach iteration has its own col variable, so every header's lambda
                // captures its own column.
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleSort(col)));
                builder.AddAttribute(35, "class", "inline-flex items-center gap-1 hover:text-text transition-colors");
                builder.AddContent(36, col.Title);
                // The arrow shows on the active sort column only, pointing up for ascending and
                // down for descending.
                if (_sortColumn == col)
                {
                    builder.OpenComponent<Icon>(37);
                    builder.AddComponentParameter(38, "Name", _sortAsc ? "arrow-up" : "arrow-down");
                    builder.AddComponentParameter(39, "Size", 12);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(40, col.Title);
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(41, "\r\n            ");

        // Body
        builder.OpenElement(42, "tbody");
        // Loading takes precedence over both the rows and the empty state, and ShowFooter also
        // hides the footer while it is set.
        if (Loading)
        {
            builder.OpenElement(43, "tr");
            builder.OpenElement(44, "td");
            builder.AddAttribute(45, "colspan", ColSpan);
            builder.AddAttribute(46, "class", "py-12");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "flex items-center justify-center gap-2 text-text-muted");
            builder.OpenComponent<Spinner>(49);
            builder.AddComponentParameter(50, "Size", Spinner.SpinnerSize.Sm);
            builder.CloseComponent();
            builder.AddMarkupContent(51, "\r\n                                ");
            builder.AddMarkupContent(52, "<span class=\"text-sm\">Loading…</span>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (PagedItems.Any())
        {
            // Enumerating PagedItems again re-runs the search and sort query.
            foreach (var item in PagedItems)
            {
                var rowHref = RowHref?.Invoke(item);
                // The pointer cursor is shown when clicking does something: a row-click handler
                // exists or the row has a link.
                var clickable = OnRowClick.HasDelegate || rowHref != null;

                builder.OpenElement(53, "tr");
                builder.AddAttribute(54, "class", "border-b border-border-muted hover:bg-surface-sunken/30 transition-colors " + (clickable ? "cursor-pointer" : ""));
                // Blazor omits attributes whose value is null, so rows without RowHref get neither
                // data-row-href nor tabindex.
                builder.AddAttribute(55, "data-row-href", rowHref);
                builder.AddAttribute(56, "tabindex", rowHref != null ? "0" : null);
                // Every row gets the handler, even rows that are not clickable; HandleRowClick
                // does nothing when neither OnRowClick nor a link is set.
                builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleRowClick(item, rowHref)));

                if (Selectable)
                {
                    builder.OpenElement(58, "td");
                    builder.AddAttribute(59, "class", "px-3 " + CellPadY);
                    // Stops the click from reaching the row, so ticking a checkbox does not also
                    // run OnRowClick or navigate.
                    builder.AddEventStopPropagationAttribute(60, "onclick", true);
                    builder.OpenComponent<Checkbox>(61);
                    builder.AddComponentParameter(62, "Value", _selectedItems.Contains(item));
                    builder.AddComponentParameter(63, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool selected) => ToggleSelect(item, selected)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                foreach (var column in Columns)
                {
                    builder.OpenElement(64, "td");
                    builder.AddAttribute(65, "class", "px-4 " + CellPadY + " text-text " + column.AlignClass);
                    // Template wins over Property; a column with neither renders an empty cell,
                    // because GetValue returns null.
                    if (column.Template != null)
                        builder.AddContent(66, column.Template(item));
                    else
                        builder.AddContent(67, column.GetValue(item));
                    builder.CloseElement();
                }

                builder.CloseElement();
            }
        }
        else
        {
            builder.OpenElement(68, "tr");
            builder.OpenElement(69, "td");
            builder.AddAttribute(70, "colspan", ColSpan);
            builder.AddAttribute(71, "class", "py-12");
            if (EmptyState != null)
            {
                builder.AddContent(72, EmptyState);
            }
            else
            {
                // The type is qualified with Layout because inside this class the simple name
                // EmptyState resolves to the RenderFragment property.
                builder.OpenComponent<Layout.EmptyState>(73);
                builder.AddComponentParameter(74, "Title", "No data");
                builder.AddComponentParameter(75, "Description", "There are no items to display.");
                builder.AddComponentParameter(76, "IconName", "file-text");
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Footer: item count, page-size selector and paginator
        if (ShowFooter)
        {
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "flex items-center justify-between px-4 py-3 border-t border-border-muted text-sm text-text-muted");

            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "flex items-center gap-2");
            builder.OpenElement(81, "span");
            // Server-side this is TotalCount; client-side it is the number of rows left after
            // searching, not the size of Items.
            builder.AddContent(82, ItemCount);
            builder.AddContent(83, " items");
            builder.CloseElement();
            // A single preset leaves nothing to choose, so the selector is left out.
            if (PageSizeOptions.Length > 1)
            {
                builder.AddMarkupContent(84, "<span class=\"text-text-faint\">·</span>\r\n                    ");
                builder.OpenElement(85, "label");
                builder.AddAttribute(86, "class", "flex items-center gap-1.5");
                builder.AddMarkupContent(87, "<span>Rows per page</span>\r\n                        ");
                builder.OpenElement(88, "select");
                builder.AddAttribute(89, "value", _pageSize);
                builder.AddAttribute(90, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, HandlePageSizeSelect));
                builder.AddAttribute(91, "class", "h-8 rounded-md border border-border bg-surface px-2 text-sm text-text\r\n                                       focus:outline-none focus:ring-2 focus:ring-ring");
                foreach (var size in PageSizeOptions)
                {
                    builder.OpenElement(92, "option");
                    builder.AddAttribute(93, "value", size);
                    builder.AddContent(94, size);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(95, "\r\n            ");

            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "flex items-center gap-3");
            builder.OpenElement(98, "span");
            builder.AddContent(99, "Page ");
            // The index is zero-based, so page 0 is displayed as "Page 1".
            builder.AddContent(100, CurrentPageIndex + 1);
            builder.AddContent(101, " of ");
            builder.AddContent(102, TotalPages);
            builder.CloseElement();
            builder.AddMarkupContent(103, "\r\n                ");
            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "flex items-center gap-1");

            builder.OpenElement(106, "button");
            builder.AddAttribute(107, "type", "button");
            builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PrevPage));
            // Blazor drops a boolean attribute whose value is false, so the button is only
            // disabled on the first page.
            builder.AddAttribute(109, "disabled", CurrentPageIndex == 0);
            builder.AddAttribute(110, "class", "px-3 py-1.5 rounded-md hover:bg-surface-sunken disabled:opacity-40 transition-colors");
            builder.AddMarkupContent(111, "\r\n                        Previous\r\n                    ");
            builder.CloseElement();
            builder.AddMarkupContent(112, "\r\n                    ");

            builder.OpenElement(113, "button");
            builder.AddAttribute(114, "type", "button");
            builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NextPage));
            // On the last page, or when all rows fit on one page, Next is disabled.
            builder.AddAttribute(116, "disabled", CurrentPageIndex >= TotalPages - 1);
            builder.AddAttribute(117, "class", "px-3 py-1.5 rounded-md hover:bg-surface-sunken disabled:opacity-40 transition-colors");
            builder.AddMarkupContent(118, "\r\n                        Next\r\n                    ");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Each keystroke sets the filter and returns to the first page, so a table on page 4 that a
    /// search narrows to one page does not end up past its last page. In server-side mode only the
    /// local page is reset.
    /// </summary>
    private void OnSearch(ChangeEventArgs e)
    {
        _searchText = e.Value?.ToString() ?? "";
        _currentPage = 0;
    }

    /// <summary>Page-size change: reset to the first page. Server-side, also
    /// raise the event so the consumer re-fetches with the new size.</summary>
    private async Task HandlePageSizeSelect(ChangeEventArgs e)
    {
        // Text that cannot be parsed, or a value of zero or less, is ignored, so _pageSize never
        // becomes 0 and TotalPages never divides by zero.
        if (!int.TryParse(e.Value?.ToString(), out var size) || size <= 0) return;
        _pageSize = size;
        _currentPage = 0;
        // The size is raised before page 0, so a consumer that fetches on the page change already
        // holds the new size; the consumer's slicing must use the same size for TotalPages to
        // match.
        if (ServerSide)
        {
            await OnPageSizeChanged.InvokeAsync(size);
            await OnPageChanged.InvokeAsync(0);
        }
    }

    private async Task ToggleSort(DataColumn<TItem> col)
    {
        // Example: clicking A sorts A ascending, clicking A again sorts it descending, and
        // clicking B sorts B ascending; no click ever clears the sort.
        if (_sortColumn == col) _sortAsc = !_sortAsc;
        else { _sortColumn = col; _sortAsc = true; }

        // The event is raised in both modes whenever a handler is attached; FilteredItems still
        // applies the same sort locally.
        if (OnSortChanged.HasDelegate)
            await OnSortChanged.InvokeAsync((_sortColumn, _sortAsc));
    }

    private async Task PrevPage()
    {
        // Guards against page -1 if the handler runs while already on the first page.
        if (CurrentPageIndex <= 0) return;
        // Server-side, the page is not changed here; the consumer must update the bound Page and
        // supply that page's rows.
        if (ServerSide) await OnPageChanged.InvokeAsync(Page - 1);
        else _currentPage--;
    }

    private async Task NextPage()
    {
        // Keeps the page index within TotalPages, matching the disabled Next button.
        if (CurrentPageIndex >= TotalPages - 1) return;
        if (ServerSide) await OnPageChanged.InvokeAsync(Page + 1);
        else _currentPage++;
    }

    private async Task HandleRowClick(TItem item, string? rowHref)
    {
        // OnRowClick is awaited before navigation, so the consumer's handler completes before the
        // page changes.
        if (OnRowClick.HasDelegate) await OnRowClick.InvokeAsync(item);
        // Client-side navigation, no full reload.
        if (rowHref is not null) Navigation.NavigateTo(rowHref);
    }

    /// <summary>
    /// Called from each row checkbox with its new checked state.
    /// </summary>
    private void ToggleSelect(TItem item, bool selected)
    {
        if (selected) _selectedItems.Add(item);
        else _selectedItems.Remove(item);
        // Example: with 3 filtered rows and 2 selected, selecting the third sets the flag to true;
        // with no filtered rows it stays false, so an empty table never shows the header as
        // checked.
        _allSelected = FilteredItems.Any() && FilteredItems.All(_selectedItems.Contains);
    }

    /// <summary>
    /// Called from the header checkbox.
    /// </summary>
    private void ToggleSelectAll(bool selected)
    {
        _allSelected = selected;
        // Clearing first means unchecking also drops selections hidden by the current search, and
        // checking keeps only the rows that currently match.
        _selectedItems.Clear();
        if (selected)
            foreach (var item in FilteredItems) _selectedItems.Add(item);
    }
}
