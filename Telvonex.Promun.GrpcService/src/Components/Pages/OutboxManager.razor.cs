/*
 * Renders an admin page that lists outbox messages read through IOutboxRepository from the four
 * database codes "rec", "inc", "exd" and "hrs", one repository call per code. LoadMessagesAsync is
 * the single refresh path: it tags each message with the code it came from, sorts the combined
 * list newest first, and then BuildRenderTree draws a toolbar, a summary card and a table from
 * that state. Retry, mark-done, single delete and bulk delete each call the repository with the
 * row's database code and then call LoadMessagesAsync again, so the table always reflects a fresh
 * read rather than a local edit. The dropdown selections are kept in fields that both the loader
 * and the bulk delete read.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Shared.Outbox;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Admin page for managing outbox messages across all databases.
/// Supports filtering by status and database context, retry of failed messages,
/// and manual deletion of messages.
/// </summary>
[Route("/admin/outbox/messages")]
public class OutboxManager : ComponentBase
{
    /// <summary>
    /// The framework sets these injected services before OnInitializedAsync runs; the default!
    /// initializers only silence nullable warnings and never provide a real value.
    /// </summary>
    [Inject]
    private IDialogService Dialog { get; set; } = default!;

    [Inject]
    private IToastService Toast { get; set; } = default!;

    [Inject]
    private ILogger<OutboxManager> Logger { get; set; } = default!;

    [Inject]
    private IOutboxRepository OutboxRepository { get; set; } = default!;

    /// <summary>
    /// Starts true so the first render, which happens before OnInitializedAsync finishes, shows the
    /// loading text instead of an empty table. LoadMessagesAsync sets it to true at the start and
    /// back to false in its finally block.
    /// </summary>
    private bool _loading = true;
    /// <summary>
    /// Holds either "all" or one database code from the first dropdown. LoadMessagesAsync and
    /// ConfirmBulkDelete both turn it into the list of databases they visit.
    /// </summary>
    private string _selectedDatabase = "all";
    /// <summary>
    /// Holds either "all" or a status name from the second dropdown, which LoadMessagesAsync passes
    /// to Enum.Parse, so option values must match OutboxMessageStatus member names exactly.
    /// </summary>
    private string _selectedStatus = "all";
    
    /// <summary>
    /// Rows gathered from every visited database in the last load. The summary card counts from
    /// this list.
    /// </summary>
    private List<OutboxMessageWithContext> _allMessages = new();
    /// <summary>
    /// The same rows as _allMessages, sorted newest first by ApplyFilters. The table renders from
    /// this list.
    /// </summary>
    private List<OutboxMessageWithContext> _filteredMessages = new();
    
    // Shared select class to match Button component styling
    private const string SelectClass = "h-9 rounded-md border border-border bg-surface-raised px-2.5 text-sm text-text focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent";
    
    /// <summary>
    /// Id of the row whose detail row is open, or null when none is open. ShowMessageDetails
    /// toggles it.
    /// </summary>
    private int? _expandedMessageId;

    /// <summary>
    /// Extended outbox message with database context.
    /// </summary>
    private class OutboxMessageWithContext : OutboxMessage
    {
        /// <summary>
        /// The database code the row was read from. Retry, mark-done and delete pass it back to the
        /// repository so the call reaches the same database the message came from.
        /// </summary>
        public string DatabaseContext { get; set; } = string.Empty;
    }

    /// <summary>
    /// Builds the page by hand. Each sequence number is tied to its source position, and rows
    /// inside the loop reuse the same numbers, so new elements need fresh numbers rather than
    /// shifted ones. While _loading is true, rendering stops after the header.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sets the browser tab title through PageTitle, separately from the visible PageHeader
        // below.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Outbox Messages - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(3);
        builder.AddComponentParameter(4, "Title", "Outbox Messages");
        builder.AddComponentParameter(5, "Description", "Monitor event delivery and retry failures");
        builder.AddComponentParameter(6, "Icon", "tray");
        builder.AddComponentParameter(7, "Class", "mb-6");
        builder.CloseComponent();

        // Returning early here means the toolbar, the counts and the table are all hidden until a
        // load completes.
        if (_loading)
        {
            builder.AddMarkupContent(8, "<div class=\"py-12 text-center text-text-muted\">Loading outbox messages...</div>");
            return;
        }

        // Toolbar
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "mb-3 flex flex-wrap items-center gap-2");

        builder.OpenElement(11, "select");
        builder.AddAttribute(12, "class", SelectClass);
        // FormatValue writes the current selection into the select so the dropdown shows the
        // filter that is actually in effect.
        builder.AddAttribute(13, "value", BindConverter.FormatValue(_selectedDatabase));
        // The binder stores the chosen value first and then reloads, so LoadMessagesAsync reads
        // the new selection. When the handler reaches its first await, the component re-renders
        // and shows the loading text.
        builder.AddAttribute(14, "onchange", EventCallback.Factory.CreateBinder(this, async (string value) =>
        {
            _selectedDatabase = value;
            await LoadMessagesAsync();
        }, _selectedDatabase));
        // Marks "value" as the attribute this onchange binder updates, which keeps the DOM value
        // and the field in step, as @bind does.
        builder.SetUpdatesAttributeName("value");
        builder.OpenElement(15, "option");
        builder.AddAttribute(16, "value", "all");
        builder.AddContent(17, "All Databases");
        builder.CloseElement();
        builder.OpenElement(18, "option");
        builder.AddAttribute(19, "value", "rec");
        builder.AddContent(20, "Receipting (rec)");
        builder.CloseElement();
        builder.OpenElement(21, "option");
        builder.AddAttribute(22, "value", "inc");
        builder.AddContent(23, "Income (inc)");
        builder.CloseElement();
        builder.OpenElement(24, "option");
        builder.AddAttribute(25, "value", "exd");
        builder.AddContent(26, "Expenditure (exd)");
        builder.CloseElement();
        builder.OpenElement(27, "option");
        builder.AddAttribute(28, "value", "hrs");
        builder.AddContent(29, "Hours (hrs)");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(30, "select");
        builder.AddAttribute(31, "class", SelectClass);
        builder.AddAttribute(32, "value", BindConverter.FormatValue(_selectedStatus));
        // Changing the status reloads from the repository rather than filtering locally, because
        // the status is applied in the query.
        builder.AddAttribute(33, "onchange", EventCallback.Factory.CreateBinder(this, async (string value) =>
        {
            _selectedStatus = value;
            await LoadMessagesAsync();
        }, _selectedStatus));
        builder.SetUpdatesAttributeName("value");
        builder.OpenElement(34, "option");
        builder.AddAttribute(35, "value", "all");
        builder.AddContent(36, "All Statuses");
        builder.CloseElement();
        builder.OpenElement(37, "option");
        builder.AddAttribute(38, "value", "Pending");
        builder.AddContent(39, "Pending");
        builder.CloseElement();
        builder.OpenElement(40, "option");
        builder.AddAttribute(41, "value", "Processed");
        builder.AddContent(42, "Processed");
        builder.CloseElement();
        builder.OpenElement(43, "option");
        builder.AddAttribute(44, "value", "Failed");
        builder.AddContent(45, "Failed");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Button>(46);
        builder.AddComponentParameter(47, "Variant", Button.ButtonVariant.Secondary);
        builder.AddComponentParameter(48, "Size", Button.ButtonSize.Sm);
        builder.AddComponentParameter(49, "Disabled", _loading);
        builder.AddComponentParameter(50, "LeadingIcon", "arrows-clockwise");
        // Refresh calls LoadMessagesAsync directly, with both filters kept as they are.
        builder.AddComponentParameter(51, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadMessagesAsync));
        builder.AddAttribute(52, "ChildContent", (RenderFragment)(content => content.AddContent(53, "Refresh")));
        builder.CloseComponent();

        builder.AddMarkupContent(54, "<div class=\"flex-1\"></div>");

        builder.OpenComponent<Button>(55);
        builder.AddComponentParameter(56, "Variant", Button.ButtonVariant.Danger);
        builder.AddComponentParameter(57, "Size", Button.ButtonSize.Sm);
        builder.AddComponentParameter(58, "Disabled", _loading);
        builder.AddComponentParameter(59, "LeadingIcon", "trash");
        // Opens a confirmation before deleting. The scope follows the database dropdown, but the
        // status dropdown plays no part.
        builder.AddComponentParameter(60, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmBulkDelete));
        builder.AddAttribute(61, "ChildContent", (RenderFragment)(content => content.AddContent(62, "Clear Processed")));
        builder.CloseComponent();
        builder.CloseElement();

        // Summary counts
        builder.OpenComponent<Card>(63);
        // The counts come from _allMessages, which already carries the status filter. With the
        // status set to "Failed", for example, the Pending and Processed counts read 0 whatever
        // the databases hold.
        builder.AddComponentParameter(64, "Class", "mb-4");
        builder.AddAttribute(65, "Body", (RenderFragment)(body =>
        {
            body.OpenElement(66, "div");
            body.AddAttribute(67, "class", "flex flex-wrap items-center gap-6 text-sm");

            body.OpenElement(68, "div");
            body.AddAttribute(69, "class", "flex items-center gap-2");
            body.AddMarkupContent(70, "<span class=\"text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Total</span>");
            body.OpenElement(71, "span");
            body.AddAttribute(72, "class", "font-mono text-lg font-semibold text-text");
            body.AddContent(73, _allMessages.Count);
            body.CloseElement();
            body.CloseElement();

            body.OpenElement(74, "div");
            body.AddAttribute(75, "class", "flex items-center gap-2");
            body.AddMarkupContent(76, "<span class=\"text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Pending</span>");
            body.OpenElement(77, "span");
            body.AddAttribute(78, "class", "font-mono text-lg font-semibold text-accent");
            // Each status count is a separate pass over the loaded list; with "all" databases the
            // list holds up to 800 rows, 200 from each of four.
            body.AddContent(79, _allMessages.Count(m => m.Status == OutboxMessageStatus.Pending));
            body.CloseElement();
            body.CloseElement();

            body.OpenElement(80, "div");
            body.AddAttribute(81, "class", "flex items-center gap-2");
            body.AddMarkupContent(82, "<span class=\"text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Failed</span>");
            body.OpenElement(83, "span");
            body.AddAttribute(84, "class", "font-mono text-lg font-semibold text-danger");
            body.AddContent(85, _allMessages.Count(m => m.Status == OutboxMessageStatus.Failed));
            body.CloseElement();
            body.CloseElement();

            body.OpenElement(86, "div");
            body.AddAttribute(87, "class", "flex items-center gap-2");
            body.AddMarkupContent(88, "<span class=\"text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Processed</span>");
            body.OpenElement(89, "span");
            body.AddAttribute(90, "class", "font-mono text-lg font-semibold text-success");
            body.AddContent(91, _allMessages.Count(m => m.Status == OutboxMessageStatus.Processed));
            body.CloseElement();
            body.CloseElement();

            body.CloseElement();
        }));
        builder.CloseComponent();

        // The toolbar and counts stay visible when the list is empty, so the filters can still be
        // changed.
        if (!_filteredMessages.Any())
        {
            builder.OpenComponent<Card>(92);
            builder.AddAttribute(93, "Body", (RenderFragment)(body =>
                body.AddMarkupContent(94, "<div class=\"py-8 text-center text-sm text-text-muted\">No outbox messages found.</div>")));
            builder.CloseComponent();
            return;
        }

        // Message table
        builder.OpenElement(95, "div");
        builder.AddAttribute(96, "class", "overflow-x-auto rounded-lg border border-border bg-surface-raised");
        builder.OpenElement(97, "table");
        builder.AddAttribute(98, "class", "w-full text-sm");
        // Defines eight header columns. The detail row's colspan of 8 depends on this count, so
        // the two must change together.
        builder.AddMarkupContent(99,
            "<thead><tr class=\"border-b border-border bg-surface-sunken/50\">" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">ID</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Database</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Status</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Event Type</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Correlation ID</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Created</th>" +
            "<th class=\"px-3 py-2.5 text-center text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Retries</th>" +
            "<th class=\"px-3 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Actions</th>" +
            "</tr></thead>");
        builder.OpenElement(100, "tbody");

        // The foreach variable is new on each iteration, so each button lambda below captures its
        // own row's message.
        foreach (var msg in _filteredMessages)
        {
            builder.OpenElement(101, "tr");
            builder.AddAttribute(102, "class", RowClass(msg));

            builder.OpenElement(103, "td");
            builder.AddAttribute(104, "class", "px-3 py-2 font-mono font-semibold text-text-muted");
            builder.AddContent(105, msg.Id);
            builder.CloseElement();

            builder.OpenElement(106, "td");
            builder.AddAttribute(107, "class", "px-3 py-2");
            builder.OpenComponent<Badge>(108);
            // DbBadgeVariant picks the badge colour from the database code. "hrs" and any unknown
            // code both get Neutral.
            builder.AddComponentParameter(109, "Variant", DbBadgeVariant(msg.DatabaseContext));
            builder.AddComponentParameter(110, "Size", Badge.BadgeSize.Sm);
            builder.AddAttribute(111, "ChildContent", (RenderFragment)(content => content.AddContent(112, msg.DatabaseContext)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(113, "td");
            builder.AddAttribute(114, "class", "px-3 py-2");
            builder.OpenComponent<Badge>(115);
            builder.AddComponentParameter(116, "Variant", StatusBadgeVariant(msg.Status));
            builder.AddComponentParameter(117, "Size", Badge.BadgeSize.Sm);
            // Renders the enum's name, such as "Failed", as the badge text.
            builder.AddAttribute(118, "ChildContent", (RenderFragment)(content => content.AddContent(119, msg.Status)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(120, "td");
            builder.AddAttribute(121, "class", "px-3 py-2 font-mono text-xs max-w-[200px] truncate");
            // The title attribute keeps the full event type as a hover tooltip while the cell
            // shows only the shortened name.
            builder.AddAttribute(122, "title", msg.EventType);
            builder.AddContent(123, GetShortEventType(msg.EventType));
            builder.CloseElement();

            builder.OpenElement(124, "td");
            builder.AddAttribute(125, "class", "px-3 py-2 font-mono text-xs text-text-muted max-w-[150px] truncate");
            builder.AddAttribute(126, "title", msg.CorrelationId);
            builder.AddContent(127, msg.CorrelationId);
            builder.CloseElement();

            builder.OpenElement(128, "td");
            builder.AddAttribute(129, "class", "px-3 py-2 font-mono text-xs");
            // The list shows time to the second in 24-hour form; the detail row adds milliseconds.
            builder.AddContent(130, msg.CreatedAt.ToString("yyyy-MM-dd HH:mm:ss"));
            builder.CloseElement();

            builder.OpenElement(131, "td");
            builder.AddAttribute(132, "class", "px-3 py-2 text-center font-mono font-semibold");
            builder.AddContent(133, msg.RetryCount);
            builder.CloseElement();

            builder.OpenElement(134, "td");
            builder.AddAttribute(135, "class", "px-3 py-2 whitespace-nowrap");
            builder.OpenElement(136, "div");
            builder.AddAttribute(137, "class", "flex items-center gap-1");

            // Only Failed rows get Retry and only Pending rows get Mark Done, so a row shows at
            // most one of them. Processed rows get only view and delete.
            if (msg.Status == OutboxMessageStatus.Failed)
            {
                builder.OpenComponent<Button>(138);
                builder.AddComponentParameter(139, "Variant", Button.ButtonVariant.Primary);
                builder.AddComponentParameter(140, "Size", Button.ButtonSize.Sm);
                builder.AddComponentParameter(141, "Disabled", _loading);
                builder.AddComponentParameter(142, "LeadingIcon", "arrow-clockwise");
                // RetryMessage receives the wrapped row, so the repository call uses both its Id
                // and its DatabaseContext.
                builder.AddComponentParameter(143, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RetryMessage(msg)));
                builder.AddAttribute(144, "ChildContent", (RenderFragment)(content => content.AddContent(145, "Retry")));
                builder.CloseComponent();
            }

            if (msg.Status == OutboxMessageStatus.Pending)
            {
                builder.OpenComponent<Button>(146);
                builder.AddComponentParameter(147, "Variant", Button.ButtonVariant.Secondary);
                builder.AddComponentParameter(148, "Size", Button.ButtonSize.Sm);
                builder.AddComponentParameter(149, "Disabled", _loading);
                builder.AddComponentParameter(150, "LeadingIcon", "check");
                builder.AddComponentParameter(151, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MarkAsProcessed(msg)));
                builder.AddAttribute(152, "ChildContent", (RenderFragment)(content => content.AddContent(153, "Mark Done")));
                builder.CloseComponent();
            }

            // The eye button toggles the detail row. It has no Disabled parameter.
            builder.OpenComponent<IconButton>(154);
            builder.AddComponentParameter(155, "Icon", "eye");
            builder.AddComponentParameter(156, "AriaLabel", "View details");
            builder.AddComponentParameter(157, "Variant", Button.ButtonVariant.Ghost);
            builder.AddComponentParameter(158, "Size", Button.ButtonSize.Sm);
            builder.AddComponentParameter(159, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowMessageDetails(msg)));
            builder.CloseComponent();

            builder.OpenComponent<IconButton>(160);
            builder.AddComponentParameter(161, "Icon", "trash");
            builder.AddComponentParameter(162, "AriaLabel", "Delete");
            builder.AddComponentParameter(163, "Variant", Button.ButtonVariant.Danger);
            builder.AddComponentParameter(164, "Size", Button.ButtonSize.Sm);
            builder.AddComponentParameter(165, "Disabled", _loading);
            builder.AddComponentParameter(166, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ConfirmDelete(msg)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Adds a second table row directly under the message row, spanning all columns, when
            // this row's Id is the expanded one.
            if (_expandedMessageId == msg.Id)
            {
                builder.OpenElement(167, "tr");
                builder.AddAttribute(168, "class", "bg-surface-sunken");
                builder.OpenElement(169, "td");
                builder.AddAttribute(170, "colspan", "8");
                builder.AddAttribute(171, "class", "px-6 py-4 border-b-2 border-border");
                builder.OpenElement(172, "div");
                builder.AddAttribute(173, "class", "space-y-4");

                builder.OpenElement(174, "div");
                builder.AddMarkupContent(175, "<h4 class=\"mb-2 text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Event Details</h4>");
                builder.OpenElement(176, "div");
                builder.AddAttribute(177, "class", "grid gap-2 grid-cols-1 sm:grid-cols-2 text-sm");

                builder.OpenElement(178, "div");
                builder.AddMarkupContent(179, "<strong class=\"text-text\">Event ID:</strong> ");
                builder.AddContent(180, msg.EventId);
                builder.CloseElement();

                builder.OpenElement(181, "div");
                builder.AddMarkupContent(182, "<strong class=\"text-text\">Event Type:</strong> ");
                builder.AddContent(183, msg.EventType);
                builder.CloseElement();

                builder.OpenElement(184, "div");
                builder.AddMarkupContent(185, "<strong class=\"text-text\">Correlation ID:</strong> ");
                builder.AddContent(186, msg.CorrelationId);
                builder.CloseElement();

                builder.OpenElement(187, "div");
                builder.AddMarkupContent(188, "<strong class=\"text-text\">Created At:</strong> ");
                // ProcessedAt is written only when it has a value, so Pending and Failed messages
                // usually show no processed time.
                builder.AddContent(189, msg.CreatedAt.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                builder.CloseElement();

                if (msg.ProcessedAt.HasValue)
                {
                    builder.OpenElement(190, "div");
                    builder.AddMarkupContent(191, "<strong class=\"text-text\">Processed At:</strong> ");
                    builder.AddContent(192, msg.ProcessedAt.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();

                // The error section appears only when ErrorMessage is neither null nor empty.
                if (!string.IsNullOrEmpty(msg.ErrorMessage))
                {
                    builder.OpenElement(193, "div");
                    builder.AddMarkupContent(194, "<h4 class=\"mb-2 text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Error Message</h4>");
                    builder.OpenElement(195, "pre");
                    builder.AddAttribute(196, "class", "max-h-72 overflow-auto rounded border border-danger/30 bg-danger-muted p-3 font-mono text-xs text-danger whitespace-pre-wrap break-words");
                    // AddContent writes ErrorMessage as text, not markup, so any tags in it appear
                    // as literal characters. The same holds for the payload below.
                    builder.AddContent(197, msg.ErrorMessage);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(198, "div");
                builder.AddMarkupContent(199, "<h4 class=\"mb-2 text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Payload</h4>");
                builder.OpenElement(200, "pre");
                builder.AddAttribute(201, "class", "max-h-72 overflow-auto rounded border border-border bg-surface-raised p-3 font-mono text-xs whitespace-pre-wrap break-words");
                builder.AddContent(202, msg.Payload);
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Runs the first load. Until it completes, the page shows only the header and the loading
    /// text.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await LoadMessagesAsync();
    }

    /// <summary>
    /// Load messages from all databases, combining them into a single list.
    /// </summary>
    private async Task LoadMessagesAsync()
    {
        // Setting the flag and clearing the list before any await means a render during the load
        // shows the loading text, and rows from the previous load are never mixed in.
        _loading = true;
        _allMessages.Clear();
        
        try
        {
            // "all" expands to the four codes that also appear in the dropdown. A single selection
            // queries only that database.
            var databases = _selectedDatabase == "all" 
                ? new[] { "rec", "inc", "exd", "hrs" } 
                : new[] { _selectedDatabase };
            
            // "all" becomes a null filter, which is passed to the repository. Any other value is
            // parsed case-sensitively, and a name that does not parse throws into the catch below.
            var statusFilter = _selectedStatus == "all" 
                ? (OutboxMessageStatus?)null 
                : Enum.Parse<OutboxMessageStatus>(_selectedStatus);
            
            foreach (var db in databases)
            {
                // Requests at most 200 messages per database, so the combined list can reach 200
                // times the number of databases visited.
                var messages = await OutboxRepository.GetAllMessagesAsync(db, statusFilter, 200);
                // Copies the listed fields into the wrapper and adds the database code, since the
                // returned messages do not carry it.
                _allMessages.AddRange(messages.Select(m => new OutboxMessageWithContext
                {
                    Id = m.Id,
                    EventId = m.EventId,
                    CorrelationId = m.CorrelationId,
                    EventType = m.EventType,
                    Payload = m.Payload,
                    Status = m.Status,
                    CreatedAt = m.CreatedAt,
                    ProcessedAt = m.ProcessedAt,
                    RetryCount = m.RetryCount,
                    ErrorMessage = m.ErrorMessage,
                    DatabaseContext = db
                }));
            }
            
            // Sorting happens only after every database has been read. If a read throws part way
            // through, this step is skipped and _filteredMessages keeps the previous sorted list
            // while _allMessages holds only what was added before the failure.
            ApplyFilters();
        }
        catch (Exception ex)
        {
            // A failed load is logged and shown as a toast instead of being rethrown, so the page
            // stays usable.
            Logger.LogError(ex, "Error loading outbox messages");
            Toast.Error($"Error loading messages: {ex.Message}", 5000);
        }
        finally
        {
            // Runs on both success and failure, so the page always leaves the loading state.
            _loading = false;
        }
    }

    /// <summary>
    /// Order the loaded messages newest first (filtering is done at DB level).
    /// </summary>
    private void ApplyFilters()
    {
        // Needed because rows from several databases are appended one database after another.
        // Sorting by CreatedAt descending merges them, so a message from "hrs" at 10:05 sorts
        // above one from "rec" at 10:00.
        _filteredMessages = _allMessages
            .OrderByDescending(m => m.CreatedAt)
            .ToList();
    }

    /// <summary>
    /// Retry a failed message by resetting it to Pending status.
    /// </summary>
    private async Task RetryMessage(OutboxMessageWithContext msg)
    {
        try
        {
            // The message's database code selects the database that the repository changes.
            await OutboxRepository.ResetToPendingAsync(msg.Id, msg.DatabaseContext);
            Toast.Success($"Message {msg.Id} reset to pending for retry", 5000);
            // Reloads instead of editing the row in place. Under the "Failed" filter, for example,
            // the retried row then disappears from the list.
            await LoadMessagesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error retrying message {MessageId}", msg.Id);
            Toast.Error($"Error retrying message: {ex.Message}", 5000);
        }
    }

    /// <summary>
    /// Manually mark a message as processed.
    /// </summary>
    private async Task MarkAsProcessed(OutboxMessageWithContext msg)
    {
        try
        {
            // Uses the same pattern as retry: the repository call goes to the row's database, and
            // a full reload follows.
            await OutboxRepository.MarkAsProcessedAsync(msg.Id, msg.DatabaseContext);
            Toast.Success($"Message {msg.Id} marked as processed", 5000);
            await LoadMessagesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error marking message as processed {MessageId}", msg.Id);
            Toast.Error($"Error marking as processed: {ex.Message}", 5000);
        }
    }

    /// <summary>
    /// Show detailed information about the message in an expandable row.
    /// </summary>
    private void ShowMessageDetails(OutboxMessageWithContext msg)
    {
        // Toggles: clicking the open row sets the field to null, and clicking another row moves
        // the expansion there. Only one detail row is open at a time.
        _expandedMessageId = _expandedMessageId == msg.Id ? null : msg.Id;
    }

    /// <summary>
    /// Confirm and delete a message.
    /// </summary>
    private async Task ConfirmDelete(OutboxMessageWithContext msg)
    {
        // Awaits the user's choice before any repository call is made. The dialog text names both
        // the Id and the database.
        var confirmed = await Dialog.Confirm(
            "Delete Outbox Message?",
            $"This will permanently delete message ID {msg.Id} from {msg.DatabaseContext} database.",
            "Delete",
            "Cancel",
            Alert.AlertVariant.Danger);

        // A cancelled dialog returns here with no delete, no toast and no reload.
        if (!confirmed) return;

        try
        {
            await OutboxRepository.DeleteMessageAsync(msg.Id, msg.DatabaseContext);
            Toast.Success($"Message {msg.Id} deleted", 5000);
            await LoadMessagesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error deleting message {MessageId}", msg.Id);
            Toast.Error($"Error deleting message: {ex.Message}", 5000);
        }
    }

    /// <summary>
    /// Delete all processed messages.
    /// </summary>
    private async Task ConfirmBulkDelete()
    {
        // The message wording follows _selectedDatabase, for example "the rec database" or "all
        // databases", matching the set deleted below.
        var confirmed = await Dialog.Confirm(
            "Clear Processed Messages?",
            $"This will delete all processed messages from {(_selectedDatabase == "all" ? "all databases" : $"the {_selectedDatabase} database")}.",
            "Clear Processed",
            "Cancel",
            Alert.AlertVariant.Danger);

        if (!confirmed) return;

        try
        {
            // Builds the same database list as LoadMessagesAsync, so bulk delete covers exactly
            // the databases currently in view.
            var databases = _selectedDatabase == "all" 
                ? new[] { "rec", "inc", "exd", "hrs" } 
                : new[] { _selectedDatabase };

            // Adds up the counts the repository returns per database. For example, 3 from rec, 0
            // from inc, 5 from exd and 2 from hrs gives "Deleted 10".
            int totalDeleted = 0;
            foreach (var db in databases)
            {
                // The databases are cleared one after another. If one call throws, deletions
                // already done in earlier databases remain, and the success toast and reload are
                // skipped.
                var deleted = await OutboxRepository.DeleteProcessedMessagesAsync(db);
                totalDeleted += deleted;
            }

            Toast.Success($"Deleted {totalDeleted} processed messages", 5000);
            await LoadMessagesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error bulk deleting processed messages");
            Toast.Error($"Error bulk deleting: {ex.Message}", 5000);
        }
    }

    /// <summary>
    /// Get row CSS class based on message status.
    /// </summary>
    private string RowClass(OutboxMessageWithContext msg)
    {
        var baseClass = "border-b border-border-muted transition-colors";
        // Processed messages, and any other status, fall to the default arm and get only the base
        // class with a neutral hover.
        return msg.Status switch
        {
            OutboxMessageStatus.Pending => $"{baseClass} bg-info/5 hover:bg-info/10",
            OutboxMessageStatus.Failed => $"{baseClass} bg-danger/5 hover:bg-danger/10",
            _ => $"{baseClass} hover:bg-surface-sunken/40"
        };
    }

    /// <summary>
    /// Get badge variant for database context.
    /// </summary>
    private static Badge.BadgeVariant DbBadgeVariant(string db) => db switch
    {
        "rec" => Badge.BadgeVariant.Accent,
        "inc" => Badge.BadgeVariant.Success,
        "exd" => Badge.BadgeVariant.Warning,
        "hrs" => Badge.BadgeVariant.Neutral,
        _ => Badge.BadgeVariant.Neutral
    };

    /// <summary>
    /// Get badge variant for message status.
    /// </summary>
    private static Badge.BadgeVariant StatusBadgeVariant(OutboxMessageStatus status) => status switch
    {
        OutboxMessageStatus.Pending => Badge.BadgeVariant.Accent,
        OutboxMessageStatus.Processed => Badge.BadgeVariant.Success,
        OutboxMessageStatus.Failed => Badge.BadgeVariant.Danger,
        _ => Badge.BadgeVariant.Neutral
    };

    /// <summary>
    /// Keeps the text after the last dot. For example, "Billing.Events.ReceiptIssued" becomes
    /// "ReceiptIssued", while a type with no dot is returned whole.
    /// </summary>
    private string GetShortEventType(string fullType)
    {
        // A null or empty type shows as "Unknown", so the cell never renders blank.
        if (string.IsNullOrEmpty(fullType))
            return "Unknown";
        
        // Splits on every dot, so the result ignores how many namespace levels the type name has.
        var parts = fullType.Split('.');
        return parts.Length > 0 ? parts[parts.Length - 1] : fullType;
    }
}
