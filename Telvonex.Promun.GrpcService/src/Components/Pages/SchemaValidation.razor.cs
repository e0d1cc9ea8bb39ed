/*
 * Renders an admin page that runs a database schema check and shows the resulting report.
 * RunValidationAsync resolves the connection manager, the registered modules that also implement
 * IModuleSchemaRequirements, and SchemaValidationService from a fresh DI scope. It stores the
 * report in _report and, when that service is registered, in SchemaValidationState, so
 * OnInitialized can show it again on a later visit. BuildRenderTree draws a run button, a summary
 * card, one card per database listing its tables worst-first, and .df download buttons for
 * databases with gaps. Row clicks go through ToggleTable, which flips a per-table key in
 * _expandedTables to reveal missing columns; DownloadDf builds .df text for one database through
 * DfFileGenerator.
 */
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Validation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Routable page whose whole markup comes from the BuildRenderTree override below.
/// </summary>
[Route("/admin/schema")]
public class SchemaValidation : ComponentBase
{
    /// <summary>
    /// The root provider is injected rather than the services themselves; each method creates its
    /// own scope, and the using declaration disposes that scope and its scoped services when the
    /// method ends.
    /// </summary>
    [Inject]
    private IServiceProvider ServiceProvider { get; set; } = default!;

    /// <summary>
    /// Null until a run completes in this page instance or a report is restored from
    /// SchemaValidationState; rendering branches on it to choose between the report, the prompt
    /// card, or nothing.
    /// </summary>
    private SchemaValidationReport? _report;
    /// <summary>
    /// True only while RunValidationAsync is in progress; it drives the button's disabled and
    /// loading states and hides the prompt card while no report exists.
    /// </summary>
    private bool _isValidating;
    /// <summary>
    /// Keys have the form DatabaseName + "." + TableName, so one set tracks expansion across every
    /// database card; it is cleared at the start of each run so keys from an old report don't
    /// expand rows of a new one.
    /// </summary>
    private readonly HashSet<string> _expandedTables = [];
    /// <summary>
    /// Together with _dfDatabaseName, holds the last .df text produced by DownloadDf and the
    /// database it was generated for.
    /// </summary>
    private string? _dfContent;
    private string? _dfDatabaseName;

    /// <summary>
    /// Restores the last report so revisiting the page shows earlier results without rerunning;
    /// GetService returns null when SchemaValidationState isn't registered, and the
    /// null-conditional check covers both that case and a state with no report yet.
    /// </summary>
    protected override void OnInitialized()
    {
        // The scope ends with this method, but the report object stays referenced by _report.
        using var scope = ServiceProvider.CreateScope();
        var state = scope.ServiceProvider.GetService<SchemaValidationState>();
        if (state?.LastReport is not null)
        {
            _report = state.LastReport;
        }
    }

    /// <summary>
    /// Each integer passed to the builder is a sequence number tied to its call site; Blazor's
    /// diffing compares these between renders, so they must stay constant literals, and loops reuse
    /// the same numbers for every item.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)((title) => {
            title.AddContent(2, "Schema Validation - Telvonex Promun Admin");
        }
        ));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Database Schema Validation");
        builder.AddComponentParameter(6, "Description", "Verify that all required tables and columns exist in the connected OpenEdge databases");
        builder.AddComponentParameter(7, "Icon", "database");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n\r\n");
        // Toolbar row holding the action button and, once a report exists, the time of its last
        // run.
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "mb-4 flex items-center gap-3");
        builder.OpenComponent<Button>(12);
        builder.AddComponentParameter(13, "Variant", RuntimeHelpers.TypeCheck<Telvonex.Axiom.Components.Primitives.Button.ButtonVariant>(Button.ButtonVariant.Primary));
        builder.AddComponentParameter(14, "Size", RuntimeHelpers.TypeCheck<Telvonex.Axiom.Components.Primitives.Button.ButtonSize>(Button.ButtonSize.Md));
        // Disabled and Loading are both bound to _isValidating, so the button appears busy and
        // disabled for the duration of a run.
        builder.AddComponentParameter(15, "Disabled", RuntimeHelpers.TypeCheck<bool>(_isValidating));
        builder.AddComponentParameter(16, "Loading", RuntimeHelpers.TypeCheck<bool>(_isValidating));
        // Created with this as the receiver, so when the Task from RunValidationAsync completes
        // the component re-renders and shows the new _report without an explicit StateHasChanged
        // at the end of that method.
        builder.AddComponentParameter(17, "OnClick", RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(RunValidationAsync))));
        builder.AddAttribute(18, "ChildContent", (RenderFragment)((content) => {
            // Three label states: running, a report already shown, or never run.
            content.AddContent(19, _isValidating ? "Validating..." 
                    : _report != null ? "Re-run Validation" 
                    : "Run Validation");
        }
        ));
        builder.CloseComponent();
        if (_report != null)
        {
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "text-sm text-text-muted");
            builder.AddMarkupContent(22, "\r\n            Last run: ");
            // ToLocalTime converts ValidatedAt using the time zone of the process running this
            // code.
            builder.AddContent(23, _report.ValidatedAt.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"));
            builder.CloseElement();
        }
        builder.CloseElement();
        // Report branch: the summary card, then one card per database, then the remediation card
        // if any database has gaps.
        if (_report != null)
        {
            builder.OpenComponent<Card>(24);
            builder.AddComponentParameter(25, "Class", "mb-6");
            builder.AddAttribute(26, "Header", (RenderFragment)((header) => {
                header.AddMarkupContent(27, "<strong class=\"text-sm text-text\">Summary</strong>");
            }
            ));
            builder.AddAttribute(28, "Body", (RenderFragment)((body) => {
                // Totals are recomputed at every render; okTables comes from the per-table flags,
                // while missingTables and tablesWithIssues come from the per-database counters.
                var totalTables = _report.Databases.Sum(d => d.Tables.Count);
                var okTables = _report.Databases.Sum(d => d.Tables.Count(t => !t.IsMissing && t.MissingColumns.Count == 0));
                var missingTables = _report.Databases.Sum(d => d.MissingTableCount);
                var tablesWithIssues = _report.Databases.Sum(d => d.TablesWithMissingColumnsCount);
                // Success text appears only when both counters are zero; otherwise the card shows
                // ok/total followed only by the nonzero issue counts, e.g. 7/10 tables OK · 1
                // missing · 2 with missing columns.
                if (missingTables == 0 && tablesWithIssues == 0)
                {
                    body.OpenElement(29, "span");
                    body.AddAttribute(30, "class", "inline-flex items-center gap-1 text-success");
                    body.OpenComponent<Icon>(31);
                    body.AddComponentParameter(32, "Name", "check-circle");
                    body.AddComponentParameter(33, "Size", RuntimeHelpers.TypeCheck<int>(14));
                    body.CloseComponent();
                    body.AddContent(34, " All ");
                    body.AddContent(35, totalTables);
                    body.AddMarkupContent(36, " tables validated successfully\r\n                ");
            body.CloseElement();
        }
        else
        {
                    body.OpenElement(37, "span");
                    body.AddAttribute(38, "class", "text-sm");
                    body.AddContent(39, okTables);
                    body.AddContent(40, "/");
                    body.AddContent(41, totalTables);
                    body.AddContent(42, " tables OK");
            body.CloseElement();
            if (missingTables > 0)
            {
                body.OpenElement(43, "span");
                body.AddAttribute(44, "class", "text-sm");
                        body.AddMarkupContent(45, " · ");
                        body.OpenElement(46, "span");
                        body.AddAttribute(47, "class", "text-danger");
                        body.AddContent(48, missingTables);
                        body.AddContent(49, " missing");
                        body.CloseElement();
                body.CloseElement();
            }

            if (tablesWithIssues > 0)
            {
                body.OpenElement(50, "span");
                body.AddAttribute(51, "class", "text-sm");
                        body.AddMarkupContent(52, " · ");
                        body.OpenElement(53, "span");
                        body.AddAttribute(54, "class", "text-warning");
                        body.AddContent(55, tablesWithIssues);
                        body.AddContent(56, " with missing columns");
                        body.CloseElement();
                body.CloseElement();
            }
        }
            }
            ));
            builder.CloseComponent();

            // One card per database, in report order; the header and body fragments capture db and
            // run later during rendering, and foreach gives each iteration its own variable, so
            // each card sees its own database.
            foreach (var db in _report.Databases)
            {
                builder.OpenComponent<Card>(57);
                builder.AddComponentParameter(58, "Class", "mb-6");
                builder.AddAttribute(59, "Header", (RenderFragment)((header) => {
                    header.OpenElement(60, "div");
                    header.AddAttribute(61, "class", "flex items-center justify-between gap-3");
                    header.OpenElement(62, "div");
                    header.AddAttribute(63, "class", "flex items-center gap-2");
                    header.OpenElement(64, "strong");
                    header.AddAttribute(65, "class", "text-sm text-text");
                    header.AddContent(66, db.DatabaseName);
                    header.CloseElement();
                    // A disconnected database gets a danger badge next to its name, and its status
                    // area shows ConnectionError instead of counts.
                    if (!db.IsConnected)
                    {
                        header.OpenComponent<Badge>(67);
                        header.AddComponentParameter(68, "Variant", RuntimeHelpers.TypeCheck<Badge.BadgeVariant>(Badge.BadgeVariant.Danger));
                        header.AddComponentParameter(69, "Size", RuntimeHelpers.TypeCheck<Badge.BadgeSize>(Badge.BadgeSize.Sm));
                        header.AddAttribute(70, "ChildContent", (RenderFragment)((badge) => {
                            badge.AddContent(71, "disconnected");
                        }
                        ));
                        header.CloseComponent();
                    }

                    header.CloseElement();
                    header.AddMarkupContent(72, "\r\n                    ");
                    header.OpenElement(73, "div");
                    header.AddAttribute(74, "class", "text-sm");
                    if (!db.IsConnected)
                    {
                        header.OpenElement(75, "span");
                        header.AddAttribute(76, "class", "inline-flex items-center gap-1 text-danger");
                        header.OpenComponent<Icon>(77);
                        header.AddComponentParameter(78, "Name", "x-circle");
                        header.AddComponentParameter(79, "Size", RuntimeHelpers.TypeCheck<int>(14));
                        header.CloseComponent();
                        header.AddContent(80, " ");
                        header.AddContent(81, db.ConnectionError);
                        header.CloseElement();
                    }
                    else if (db.MissingTableCount == 0 && db.TablesWithMissingColumnsCount == 0)
                    {
                        header.OpenElement(82, "span");
                        header.AddAttribute(83, "class", "inline-flex items-center gap-1 text-success");
                        header.OpenComponent<Icon>(84);
                        header.AddComponentParameter(85, "Name", "check-circle");
                        header.AddComponentParameter(86, "Size", RuntimeHelpers.TypeCheck<int>(14));
                        header.CloseComponent();
                        header.AddContent(87, " ");
                        header.AddContent(88, db.Tables.Count);
                        header.AddContent(89, " tables OK");
                        header.CloseElement();
                    }
                    else
                    {
                        // The issue text shows both counters even when one of them is zero, unlike
                        // the summary, which omits zero counts.
                        header.OpenElement(90, "span");
                        header.AddAttribute(91, "class", "text-danger");
                        header.AddContent(92, db.MissingTableCount);
                        header.AddMarkupContent(93, " missing · ");
                        header.AddContent(94, db.TablesWithMissingColumnsCount);
                        header.AddContent(95, " with missing columns");
                        header.CloseElement();
                    }

                    header.CloseElement();
                    header.CloseElement();
                }
                ));
                builder.AddAttribute(96, "Body", (RenderFragment)((body) => {
                    // The table renders only for connected databases with at least one table;
                    // otherwise the card body stays empty.
                    if (db.IsConnected && db.Tables.Count > 0)
                    {
                        body.OpenElement(97, "div");
                        body.AddAttribute(98, "class", "overflow-x-auto -mx-5 -my-5");
                        body.OpenElement(99, "table");
                        body.AddAttribute(100, "class", "w-full text-sm");
                        body.AddMarkupContent(101, "<thead><tr class=\"border-b border-border bg-surface-sunken/50\"><th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Table</th>\r\n                                    <th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Module</th>\r\n                                    <th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Status</th>\r\n                                    <th class=\"px-4 py-2.5 text-right text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Columns</th></tr></thead>\r\n                            ");
                        body.OpenElement(102, "tbody");
                        // Missing tables come first, then tables ordered by descending
                        // missing-column count; LINQ ordering is stable, so ties keep report
                        // order.
                        foreach (var table in db.Tables.OrderByDescending(t => t.IsMissing).ThenByDescending(t => t.MissingColumns.Count))
                        {
                            // Built the same way as in ToggleTable, so the lookup matches the key
                            // a click added.
                            var key = db.DatabaseName + "." + table.TableName;
                            var expanded = _expandedTables.Contains(key);
                            var hasIssues = table.IsMissing || table.MissingColumns.Count > 0;
                            body.OpenElement(103, "tr");
                            // Only rows with issues get the pointer cursor and hover style.
                            body.AddAttribute(104, "class", "border-b border-border-muted " + (hasIssues ? "cursor-pointer hover:bg-surface-sunken/30" : ""));
                            // The handler is attached to every row, so clicking an OK row still
                            // toggles its key, but the detail row renders only when hasIssues is
                            // true, so nothing visible changes.
                            body.AddAttribute(105, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => {
                                ToggleTable(db.DatabaseName, table.TableName);
                            }
                            ));
                            body.OpenElement(106, "td");
                            body.AddAttribute(107, "class", "px-4 py-2");
                            if (hasIssues)
                            {
                                body.OpenElement(108, "span");
                                body.AddAttribute(109, "class", "mr-1 inline-block w-3 text-text-muted");
                                // The arrow points down while expanded and right while collapsed.
                                body.AddContent(110, expanded ? "▼" : "▶");
                                body.CloseElement();
                            }

                            body.OpenElement(111, "span");
                            body.AddAttribute(112, "class", "font-mono");
                            body.AddContent(113, table.FullTableName);
                            body.CloseElement();
                            body.CloseElement();
                            body.AddMarkupContent(114, "\r\n                                        ");
                            body.OpenElement(115, "td");
                            body.AddAttribute(116, "class", "px-4 py-2 text-text-muted");
                            body.AddContent(117, table.ModuleName);
                            body.CloseElement();
                            body.AddMarkupContent(118, "\r\n                                        ");
                            body.OpenElement(119, "td");
                            body.AddAttribute(120, "class", "px-4 py-2");
                            if (table.IsMissing)
                            {
                                body.OpenElement(121, "span");
                                body.AddAttribute(122, "class", "inline-flex items-center gap-1 text-danger");
                                body.OpenComponent<Icon>(123);
                                body.AddComponentParameter(124, "Name", "x-circle");
                                body.AddComponentParameter(125, "Size", RuntimeHelpers.TypeCheck<int>(14));
                                body.CloseComponent();
                                body.AddContent(126, " Missing");
                                body.CloseElement();
                            }
                            else if (table.MissingColumns.Count > 0)
                            {
                                body.OpenElement(127, "span");
                                body.AddAttribute(128, "class", "inline-flex items-center gap-1 text-warning");
                                body.OpenComponent<Icon>(129);
                                body.AddComponentParameter(130, "Name", "warning");
                                body.AddComponentParameter(131, "Size", RuntimeHelpers.TypeCheck<int>(14));
                                body.CloseComponent();
                                body.AddContent(132, " ");
                                body.AddContent(133, table.MissingColumns.Count);
                                body.AddContent(134, " missing column(s)");
                                body.CloseElement();
                            }
                            else
                            {
                                body.OpenElement(135, "span");
                                body.AddAttribute(136, "class", "inline-flex items-center gap-1 text-success");
                                body.OpenComponent<Icon>(137);
                                body.AddComponentParameter(138, "Name", "check-circle");
                                body.AddComponentParameter(139, "Size", RuntimeHelpers.TypeCheck<int>(14));
                                body.CloseComponent();
                                body.AddContent(140, " OK");
                                body.CloseElement();
                            }

                            body.CloseElement();
                            body.AddMarkupContent(141, "\r\n                                        ");
                            body.OpenElement(142, "td");
                            body.AddAttribute(143, "class", "px-4 py-2 text-right font-mono");
                            // Shows PresentColumns.Count against ExpectedColumnCount.
                            body.AddContent(144, table.PresentColumns.Count);
                            body.AddContent(145, " / ");
                            body.AddContent(146, table.ExpectedColumnCount);
                            body.CloseElement();
                            body.CloseElement();
                            // The detail row spans all four columns of the outer table; its
                            // heading changes with IsMissing, but the rows always come from
                            // MissingColumns.
                            if (expanded && hasIssues)
                            {
                                body.OpenElement(147, "tr");
                                body.OpenElement(148, "td");
                                body.AddAttribute(149, "colspan", "4");
                                body.AddAttribute(150, "class", "bg-surface-sunken px-10 py-3");
                                body.OpenElement(151, "div");
                                body.AddAttribute(152, "class", "mb-2 text-xs text-text-muted");
                                body.AddContent(153, table.IsMissing ? "All expected columns:" : "Missing columns:");
                                body.CloseElement();
                                body.AddMarkupContent(154, "\r\n                                                ");
                                body.OpenElement(155, "table");
                                body.AddAttribute(156, "class", "w-full text-xs");
                                body.AddMarkupContent(157, "<thead><tr><th class=\"px-2 py-1 text-left font-semibold text-text-muted\">Column</th>\r\n                                                            <th class=\"px-2 py-1 text-left font-semibold text-text-muted\">C# Type</th>\r\n                                                            <th class=\"px-2 py-1 text-left font-semibold text-text-muted\">OpenEdge Type</th></tr></thead>\r\n                                                    ");
                                body.OpenElement(158, "tbody");
                                // One row per missing column, showing its name, ClrType and
                                // SuggestedOpenEdgeType.
                                foreach (var col in table.MissingColumns)
                                {
                                    body.OpenElement(159, "tr");
                                    body.OpenElement(160, "td");
                                    body.AddAttribute(161, "class", "px-2 py-1 font-mono");
                                    body.AddContent(162, col.Name);
                                    body.CloseElement();
                                    body.AddMarkupContent(163, "\r\n                                                                ");
                            body.OpenElement(164, "td");
                            body.AddAttribute(165, "class", "px-2 py-1");
                            body.AddContent(166, col.ClrType);
                            body.CloseElement();
                            body.AddMarkupContent(167, "\r\n                                                                ");
                            body.OpenElement(168, "td");
                            body.AddAttribute(169, "class", "px-2 py-1");
                            body.AddContent(170, col.SuggestedOpenEdgeType);
                                    body.CloseElement();
                                            body.CloseElement();
                                        }
                                body.CloseElement();
                                            body.CloseElement();
                                        body.CloseElement();
                                    body.CloseElement();
                            }
                        }
                        body.CloseElement();
                        body.CloseElement();
                    body.CloseElement();
                }
                }
                ));
                builder.CloseComponent();
            }

            // The remediation card appears when any database reports a missing table or a table
            // with missing columns; a database with both counters at zero, disconnected or not,
            // gets no button.
            if (_report.Databases.Any(d => d.MissingTableCount > 0 || d.TablesWithMissingColumnsCount > 0))
            {
                builder.OpenComponent<Card>(171);
                builder.AddComponentParameter(172, "Class", "mb-4");
                builder.AddAttribute(173, "Body", (RenderFragment)((body) => {
                    body.AddMarkupContent(174, "<p class=\"mb-2 text-sm text-text-muted\">\r\n                    Missing fields must be added to the OpenEdge database.\r\n                    Use OpenEdge Data Administration to load a .df file or add fields manually.\r\n                </p>\r\n                ");
                    body.OpenElement(175, "div");
                    body.AddAttribute(176, "class", "flex flex-wrap gap-2");
                    // Uses the same predicate as the check above, so only databases with gaps get
                    // a download button.
                    foreach (var db in _report.Databases.Where(d => d.MissingTableCount > 0 || d.TablesWithMissingColumnsCount > 0))
                    {
                        body.OpenComponent<Button>(177);
                        body.AddComponentParameter(178, "Variant", RuntimeHelpers.TypeCheck<Telvonex.Axiom.Components.Primitives.Button.ButtonVariant>(Button.ButtonVariant.Outline));
                        body.AddComponentParameter(179, "Size", RuntimeHelpers.TypeCheck<Telvonex.Axiom.Components.Primitives.Button.ButtonSize>(Button.ButtonSize.Sm));
                        // The lambda captures this iteration's db, so each button passes its own
                        // database to DownloadDf.
                        body.AddComponentParameter(180, "OnClick", RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => DownloadDf(db))));
                        body.AddAttribute(181, "ChildContent", (RenderFragment)((content) => {
                            content.AddMarkupContent(182, "\r\n                            Download .df — ");
                            content.AddContent(183, db.DatabaseName);
                    }
                ));
                        body.CloseComponent();
                    }
                    body.CloseElement();
                }
                ));
                builder.CloseComponent();
            }
        }
        else if (!_isValidating)
        {
            // The prompt shows only before any report exists and no run is in progress; during a
            // first run, neither the report nor the prompt renders.
            builder.OpenComponent<Card>(184);
            builder.AddAttribute(185, "Body", (RenderFragment)((body) => {
                body.AddMarkupContent(186, "<p class=\"text-sm text-text-muted\">\r\n                Click <strong>Run Validation</strong> to check database schema against expected entity definitions.\r\n            </p>");
            }
            ));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Sets the busy flag and clears expansion, then renders before the first await so the loading
    /// state appears while validation runs.
    /// </summary>
    private async Task RunValidationAsync()
    {
        _isValidating = true;
        _expandedTables.Clear();
        StateHasChanged();

        try
        {
            // All services come from one scope that lives for the whole run, so scoped
            // dependencies are shared among them and disposed when the try block exits.
            using var scope = ServiceProvider.CreateScope();
            var connectionManager = scope.ServiceProvider.GetRequiredService<IConnectionManager>();
            // OfType keeps only modules that also implement IModuleSchemaRequirements; other
            // registered IModule instances contribute nothing to the check.
            var modules = scope.ServiceProvider.GetServices<IModule>()
                .OfType<IModuleSchemaRequirements>()
                .ToList();
            var service = scope.ServiceProvider.GetRequiredService<SchemaValidationService>();
            _report = await service.ValidateAsync(connectionManager, modules);
            // The state service is optional; when registered, it keeps the report so OnInitialized
            // can restore it on later page loads.
            var state = scope.ServiceProvider.GetService<SchemaValidationState>();
            if (state is not null)
            {
                state.LastReport = _report;
            }
        }
        catch (Exception ex)
        {
            // Any exception becomes a one-database report named "error", marked disconnected and
            // carrying the exception message, so the normal card rendering shows the message
            // instead of the page failing; this fallback is never written to
            // SchemaValidationState.
            _report = new SchemaValidationReport
            {
                Databases =
                [
                    new DatabaseValidationResult
                    {
                        DatabaseName = "error",
                        IsConnected = false,
                        ConnectionError = ex.Message
                    }
                ]
            };
        }
        finally
        {
            // Cleared in finally so the button re-enables whether validation succeeded or threw;
            // the following render comes from the completing event callback.
            _isValidating = false;
        }
    }

    /// <summary>
    /// Flips membership of the key: Remove returns false when the key was absent, and then it is
    /// added. For example, the first click on db1.ORDERS adds "db1.ORDERS" and the second removes
    /// it. The re-render comes from the row's event callback.
    /// </summary>
    private void ToggleTable(string dbName, string tableName)
    {
        var key = dbName + "." + tableName;
        if (!_expandedTables.Remove(key))
            _expandedTables.Add(key);
    }

    /// <summary>
    /// Generates .df text for one database's validation result, records which database it belongs
    /// to, and requests a render with the new values.
    /// </summary>
    private void DownloadDf(DatabaseValidationResult db)
    {
        _dfContent = DfFileGenerator.Generate(db);
        _dfDatabaseName = db.DatabaseName;
        StateHasChanged();
    }
}
