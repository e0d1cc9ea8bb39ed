/*
 * Renders an admin page that shows a site's parameter files and lets an operator keep site values
 * that are built into a downloadable seed program. After the first render, LoadAsync reloads the
 * saved values, the incparm audit and the per-database tables, keeping each failure in its own
 * error field so the rest still renders. Until that read finishes the page shows skeletons;
 * afterwards two cards are built by separate fragment methods. Typed values live in _edits, from
 * which CurrentOverrides, CurrentProblems and SiteValuesDirty are recomputed on each access to
 * drive the save and download buttons. A shared modal shows truncated values in full.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.Dba.Schema.Parameters;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Incparm = Telvonex.Dalrofen.Shared.Entities.Inc.Incparm;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Site Parameters page at <c>/admin/parameters</c>.
/// </summary>
[Route("/admin/parameters")]
public class SiteParameters : ComponentBase
{
    /// <summary>Inline preview length for a long parameter value.</summary>
    private const int ValuePreviewLength = 80;

    /// <summary>Styling shared by every site value input.</summary>
    private const string SiteValueInputClass = "w-full h-8 rounded-md border border-border bg-surface-raised px-2 text-sm text-text font-mono focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent";

    /// <summary>
    /// Reports the outcome of saving, downloading and copying; each failure those handlers catch is
    /// shown as an error toast instead of being thrown.
    /// </summary>
    [Inject]
    private IToastService Toast { get; set; } = default!;

    /// <summary>
    /// Reaches the browser through two named functions: telvonexDownloadTextFile for the seed and
    /// table downloads, and telvonexCopyText for the modal's copy button.
    /// </summary>
    [Inject]
    private IJSRuntime JS { get; set; } = default!;

    /// <summary>
    /// Holds the host-local saved site values; it is read on every LoadAsync and written by
    /// SaveOverridesAsync, outside the per-read service scope.
    /// </summary>
    [Inject]
    private ParameterOverrideStore OverrideStore { get; set; } = default!;

    /// <summary>
    /// Used only to open a fresh DI scope per read, so the audit and table services resolved in
    /// LoadAsync belong to that read and are disposed with it.
    /// </summary>
    [Inject]
    private IServiceProvider ServiceProvider { get; set; } = default!;

    #region Handled controls

    /// <summary>Wired: whether a read of the parameter files is in progress.</summary>
    private bool _loading;

    /// <summary>Wired: whether the parameters have been read at least once.</summary>
    private bool _loaded;

    /// <summary>Wired: whether the first read after the first render has been started.</summary>
    private bool _loadStarted;

    /// <summary>Wired: when the audit was read, so the operator can tell a fresh view.</summary>
    private DateTime _readAt;

    /// <summary>Wired: the INC <c>incparm</c> audit, once read.</summary>
    private PromunParameterAudit? _parameters;

    /// <summary>Wired: the reason the audit could not be read, when the read failed outright.</summary>
    private string? _parametersError;

    /// <summary>Wired: the parameter files, per database, once read.</summary>
    private IReadOnlyList<SiteParameterTable>? _parameterTables;

    /// <summary>Wired: the reason the parameter tables could not be read, when the read failed outright.</summary>
    private string? _parameterTablesError;

    /// <summary>Wired: the reason the saved site values could not be read.</summary>
    private string? _overridesError;

    #endregion

    #region Wired: modal

    /// <summary>Wired: whether the full-value modal is open.</summary>
    private bool _modalOpen;

    /// <summary>Wired: the <c>table.label</c> the modal is showing.</summary>
    private string _modalTitle = string.Empty;

    /// <summary>Wired: the parameter's description, shown under the title when there is one.</summary>
    private string? _modalDescription;

    /// <summary>Wired: the full, un-truncated value shown in the modal.</summary>
    private string _modalValue = string.Empty;

    #endregion

    #region Layout

    /// <summary>Layout: the number of areas Promun keeps parameters for.</summary>
    private int TableCount => _parameterTables?.Count ?? 0;

    /// <summary>Layout: the number of areas whose file could be read.</summary>
    private int ReadableCount => _parameterTables?.Count(t => t.IsRead) ?? 0;

    /// <summary>
    /// Builds the page by hand: title, header, a toolbar with the read/refresh button and status
    /// badges, then either skeleton placeholders or the two result cards, and last the modal.
    /// Sequence numbers are constants per call site, as Blazor's diffing requires; a new frame
    /// needs its own unused number so existing frames keep matching across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Site Parameters - Telvonex Promun Admin")));
        builder.CloseComponent();

        builder.OpenComponent<PageHeader>(4);
        builder.AddComponentParameter(5, "Title", "Site Parameters");
        builder.AddComponentParameter(6, "Description", "Promun's own parameter files, per database — what this site is configured to do. Read-only here; the site values below shape the seed program you download.");
        builder.AddComponentParameter(7, "Icon", "gear");
        builder.AddComponentParameter(8, "Class", "mb-6");
        builder.CloseComponent();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "mb-6 flex flex-wrap items-center gap-3");
        builder.OpenComponent<Button>(12);
        builder.AddComponentParameter(13, "Variant", Button.ButtonVariant.Primary);
        builder.AddComponentParameter(14, "Size", Button.ButtonSize.Md);
        // Disabled until the first read finishes, so the "Read parameters" label is only seen
        // while the automatic read from OnAfterRenderAsync is running; after that the button is
        // disabled only during a refresh.
        builder.AddComponentParameter(15, "Disabled", _loading || !_loaded);
        builder.AddComponentParameter(16, "Loading", _loading);
        // LoadAsync runs as an event callback here, so Blazor re-renders once it completes without
        // needing its own StateHasChanged at the end.
        builder.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadAsync));
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(content => content.AddContent(19, _loaded ? "Refresh" : "Read parameters")));
        builder.CloseComponent();

        if (_loaded)
        {
            // Computed once per render; a null result hides the HIGHWATER badge entirely.
            var highwater = Highwater();
            // A table with IsRead false lowers ReadableCount only, so for example 5 of 6 readable
            // switches the badge to the warning colour and the x-circle icon.
            var allReadable = ReadableCount == TableCount;

            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", "text-sm text-text-muted");
            builder.AddContent(22, "read ");
            // _readAt is stored in UTC and converted to the local time zone of the process
            // rendering the page.
            builder.AddContent(23, _readAt.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"));
            builder.CloseElement();

            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "inline-flex items-center gap-1 text-sm " + (allReadable ? "text-success" : "text-warning"));
            builder.OpenComponent<Icon>(27);
            builder.AddComponentParameter(28, "Name", allReadable ? "check-circle" : "x-circle");
            builder.AddComponentParameter(29, "Size", 14);
            builder.CloseComponent();
            // ReadableCount and TableCount are recounted from _parameterTables on each access.
            builder.AddContent(31, ReadableCount);
            builder.AddContent(32, " of ");
            builder.AddContent(33, TableCount);
            builder.AddContent(34, " parameter tables readable");
            builder.CloseElement();

            // The property pattern unwraps the nullable tuple, so stamp is the plain (Consistent,
            // Detail) pair.
            if (highwater is { } stamp)
            {
                builder.OpenElement(35, "span");
                builder.AddAttribute(36, "class", "inline-flex items-center gap-1 text-sm " + (stamp.Consistent ? "text-success" : "text-warning"));
                builder.OpenComponent<Icon>(37);
                builder.AddComponentParameter(38, "Name", stamp.Consistent ? "check-circle" : "x-circle");
                builder.AddComponentParameter(39, "Size", 14);
                builder.CloseComponent();
                builder.AddContent(41, stamp.Detail);
                builder.CloseElement();
            }
        }

        builder.CloseElement();

        // Placeholders for the toolbar badges and both result cards are shown only before the
        // first read completes, since _loaded stays true across later refreshes.
        if (!_loaded)
        {
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "mb-6 flex flex-wrap items-center gap-3");
            builder.OpenComponent<Skeleton>(44);
            builder.AddComponentParameter(45, "Height", "14px");
            builder.AddComponentParameter(46, "Width", "12rem");
            builder.CloseComponent();
            builder.OpenComponent<Skeleton>(48);
            builder.AddComponentParameter(49, "Height", "14px");
            builder.AddComponentParameter(50, "Width", "15rem");
            builder.CloseComponent();
            builder.OpenComponent<Skeleton>(52);
            builder.AddComponentParameter(53, "Height", "14px");
            builder.AddComponentParameter(54, "Width", "19rem");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Card>(55);
            builder.AddComponentParameter(56, "Class", "mb-6");
            builder.AddAttribute(57, "Header", (RenderFragment)(header =>
            {
                header.OpenComponent<Skeleton>(58);
                header.AddComponentParameter(59, "Height", "14px");
                header.AddComponentParameter(60, "Width", "16rem");
                header.CloseComponent();
            }));
            builder.AddAttribute(61, "Body", (RenderFragment)(body =>
            {
                body.OpenComponent<Skeleton>(62);
                body.AddComponentParameter(63, "Height", "12px");
                body.AddComponentParameter(64, "Width", "70%");
                body.AddComponentParameter(65, "Class", "mb-3");
                body.CloseComponent();
                body.OpenComponent<SkeletonTable>(67);
                body.AddComponentParameter(68, "Rows", 10);
                body.AddComponentParameter(69, "ColumnWidths", new[] { "18%", "14%", "16%", "30%" });
                body.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Card>(70);
            builder.AddComponentParameter(71, "Class", "mb-6");
            builder.AddAttribute(72, "Header", (RenderFragment)(header =>
            {
                header.OpenComponent<Skeleton>(73);
                header.AddComponentParameter(74, "Height", "14px");
                header.AddComponentParameter(75, "Width", "14rem");
                header.CloseComponent();
            }));
            builder.AddAttribute(76, "Body", (RenderFragment)(body =>
            {
                body.OpenComponent<Skeleton>(77);
                body.AddComponentParameter(78, "Height", "12px");
                body.AddComponentParameter(79, "Width", "80%");
                body.AddComponentParameter(80, "Class", "mb-3");
                body.CloseComponent();
                body.OpenComponent<SkeletonTable>(82);
                body.AddComponentParameter(83, "Rows", 6);
                body.AddComponentParameter(84, "ColumnWidths", new[] { "30%", "45%", "8%", "50%" });
                body.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // _loaded is set even when the reads failed, so the cards still render and show the stored
        // error messages in their bodies.
        if (_loaded)
        {
            builder.OpenComponent<Card>(85);
            builder.AddComponentParameter(86, "Class", "mb-6");
            // Header and body are method-group fragments that read the component's fields when
            // rendered, so every re-render reflects the latest edits and results.
            builder.AddAttribute(87, "Header", (RenderFragment)BuildReceiptingHeader);
            builder.AddAttribute(101, "Body", (RenderFragment)BuildReceiptingBody);
            builder.CloseComponent();

            builder.OpenComponent<Card>(227);
            builder.AddComponentParameter(228, "Class", "mb-6");
            builder.AddAttribute(229, "Header", (RenderFragment)(header =>
                header.AddMarkupContent(230, "<div class=\"flex items-center justify-between gap-3\"><strong class=\"text-sm text-text\">Parameters by database</strong> <span class=\"text-sm text-text-muted\">read-only, values as stored</span></div>")));
            builder.AddAttribute(231, "Body", (RenderFragment)BuildTablesBody);
            builder.CloseComponent();
        }

        // The modal is rendered on every pass, loaded or not; _modalOpen alone decides whether it
        // shows, and its content is whatever ShowValue last stored.
        builder.OpenComponent<Modal>(298);
        builder.AddComponentParameter(299, "Title", _modalTitle);
        builder.AddComponentParameter(300, "Description", _modalDescription);
        builder.AddComponentParameter(301, "Size", Modal.ModalSize.Xl);
        builder.AddComponentParameter(302, "Open", _modalOpen);
        // Writes back to _modalOpen any open state the modal reports through OpenChanged.
        builder.AddComponentParameter(303, "OpenChanged", EventCallback.Factory.Create<bool>(this, (bool open) => _modalOpen = open));
        builder.AddAttribute(304, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(305, "pre");
            content.AddAttribute(306, "class", "whitespace-pre-wrap break-all font-mono text-sm");
            content.AddContent(307, _modalValue);
            content.CloseElement();
        }));
        builder.AddAttribute(308, "Footer", (RenderFragment)(footer =>
        {
            footer.OpenComponent<Button>(309);
            footer.AddComponentParameter(310, "Variant", Button.ButtonVariant.Secondary);
            footer.AddComponentParameter(311, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _modalOpen = false));
            footer.AddAttribute(312, "ChildContent", (RenderFragment)(label => label.AddContent(313, "Close")));
            footer.CloseComponent();

            footer.OpenComponent<Button>(315);
            footer.AddComponentParameter(316, "Variant", Button.ButtonVariant.Primary);
            // Copies _modalValue, the full untruncated text, not the preview shown in the table.
            footer.AddComponentParameter(317, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyModalValueAsync));
            footer.AddAttribute(318, "ChildContent", (RenderFragment)(label => label.AddContent(319, "Copy value")));
            footer.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>Layout: the receipting card's header, with how many parameters are not on file.</summary>
    private void BuildReceiptingHeader(RenderTreeBuilder header)
    {
        header.OpenElement(88, "div");
        header.AddAttribute(89, "class", "flex items-center justify-between gap-3");
        header.AddMarkupContent(90, "<strong class=\"text-sm text-text\">Receipting parameters (inc.incparm)</strong>");

        // NeedsSeeding shows the number of ToSeed entries in the warning colour; a loaded audit
        // that needs nothing shows the success badge; a null audit, not read or failed, shows no
        // badge.
        if (_parameters is { NeedsSeeding: true })
        {
            header.OpenElement(91, "span");
            header.AddAttribute(92, "class", "text-sm text-warning");
            header.AddContent(93, _parameters.ToSeed.Count);
            header.AddContent(94, " not on file");
            header.CloseElement();
        }
        else if (_parameters is not null)
        {
            header.OpenElement(95, "span");
            header.AddAttribute(96, "class", "inline-flex items-center gap-1 text-sm text-success");
            header.OpenComponent<Icon>(97);
            header.AddComponentParameter(98, "Name", "check-circle");
            header.AddComponentParameter(99, "Size", 14);
            header.CloseComponent();
            header.AddContent(100, " All seedable parameters on file");
            header.CloseElement();
        }

        header.CloseElement();
    }

    /// <summary>Layout: the receipting card's body — the declared parameters, their site values and the seed downloads.</summary>
    private void BuildReceiptingBody(RenderTreeBuilder body)
    {
        // An audit failure replaces the whole body, so the site-value editor, the downloads and
        // the run steps are not shown then.
        if (_parametersError is not null)
        {
            body.OpenElement(102, "span");
            body.AddAttribute(103, "class", "inline-flex items-center gap-1 text-sm text-danger");
            body.OpenComponent<Icon>(104);
            body.AddComponentParameter(105, "Name", "x-circle");
            body.AddComponentParameter(106, "Size", 14);
            body.CloseComponent();
            body.AddContent(107, " Could not read incparm: ");
            body.AddContent(108, _parametersError);
            body.CloseElement();
            return;
        }

        // Reached when neither an audit nor an error is held, for instance during a refresh after
        // LoadAsync has cleared both fields.
        if (_parameters is null)
        {
            return;
        }

        body.AddMarkupContent(109, "<p class=\"mb-3 text-sm text-text-muted\">Read as the till reads them: the canonical label, then any older label, then the default. The upgraded receipting programs create missing ones the first time a till starts; seeding records them beforehand, and never overwrites a value or creates a presence flag. Values are resolved for display — incparm itself is on the card below.</p>");

        body.OpenElement(110, "p");
        body.AddAttribute(111, "class", "mb-3 text-sm text-text-muted");
        body.AddMarkupContent(112, "<strong>Site value</strong> is what this site wants instead of the product default. It is saved on this host, so every download carries it. It is written into ");
        body.OpenElement(113, "code");
        body.AddContent(114, SeedFileName);
        body.CloseElement();
        body.AddMarkupContent(115, " as that parameter's default, which only matters for a parameter not on file yet — a value already on file is changed only when you run the program with ");
        body.AddMarkupContent(116, "<code>apply-overrides</code>, and then only for the labels with a site value.");
        body.CloseElement();

        // A failed read of the saved values is reported but does not stop the table; the inputs
        // then start from whatever _edits already held, which is empty on a first failed read.
        if (_overridesError is not null)
        {
            body.OpenElement(117, "span");
            body.AddAttribute(118, "class", "mb-3 inline-flex items-center gap-1 text-sm text-danger");
            body.OpenComponent<Icon>(119);
            body.AddComponentParameter(120, "Name", "x-circle");
            body.AddComponentParameter(121, "Size", 14);
            body.CloseComponent();
            body.AddContent(122, " Could not read the saved site values: ");
            body.AddContent(123, _overridesError);
            body.CloseElement();
        }

        body.OpenElement(124, "div");
        body.AddAttribute(125, "class", "overflow-x-auto -mx-5");
        body.OpenElement(126, "table");
        body.AddAttribute(127, "class", "w-full text-sm");
        body.AddMarkupContent(128, "<thead><tr class=\"border-b border-border bg-surface-sunken/50\">"
            + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Parameter</th>"
            + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">In effect</th>"
            + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">On file</th>"
            + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Site value</th>"
            + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Description</th>"
            + "</tr></thead>");
        body.OpenElement(129, "tbody");

        // One row per declared parameter in the audit; the lambdas below capture this iteration's
        // line, so each button opens its own value.
        foreach (var line in _parameters.Lines)
        {
            body.OpenElement(130, "tr");
            body.AddAttribute(131, "class", "border-b border-border-muted");

            body.OpenElement(132, "td");
            body.AddAttribute(133, "class", "px-4 py-2 font-mono");
            body.AddContent(134, line.Parameter.Label);
            body.CloseElement();

            body.OpenElement(136, "td");
            body.AddAttribute(137, "class", "px-4 py-2 font-mono");
            // Three display cases keyed on ValuePreviewLength (80): an empty value shows a muted
            // (blank) marker, a value over 80 characters becomes a button showing Preview's text,
            // and anything else is shown as is. A 120-character value shows its first 80
            // characters followed by an ellipsis.
            if (line.Resolved.Value.Length == 0)
            {
                body.AddMarkupContent(138, "<span class=\"text-text-muted\">(blank)</span>");
            }
            else if (line.Resolved.Value.Length > ValuePreviewLength)
            {
                body.OpenElement(139, "button");
                body.AddAttribute(140, "type", "button");
                body.AddAttribute(141, "class", "text-left underline decoration-dotted hover:text-accent");
                body.AddAttribute(142, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowValueForDeclared(line)));
                body.AddContent(143, Preview(line.Resolved.Value));
                body.CloseElement();
            }
            else
            {
                body.OpenElement(144, "span");
                body.AddContent(145, line.Resolved.Value);
                body.CloseElement();
            }
            body.CloseElement();

            body.OpenElement(147, "td");
            // WouldWrite turns the On file cell to the warning colour; SeedLabel supplies the text
            // and falls back to the enum name for any action it does not list.
            body.AddAttribute(148, "class", "px-4 py-2 " + (line.WouldWrite ? "text-warning" : "text-text-muted"));
            body.AddContent(149, SeedLabel(line));
            body.CloseElement();

            body.OpenElement(151, "td");
            body.AddAttribute(152, "class", "px-4 py-2 min-w-[12rem]");
            // Creates an empty buffer entry for each rendered label, so after one render _edits
            // holds an entry per audit line; the blank ones are dropped when CurrentOverrides is
            // derived.
            var edit = EditFor(line.Parameter.Label);
            body.OpenElement(153, "input");
            body.AddAttribute(154, "type", "text");
            body.AddAttribute(155, "class", SiteValueInputClass);
            // Caps typed input at the declared width of incparm's value column.
            body.AddAttribute(156, "maxlength", Incparm.MaxWidths.incvalue);
            body.AddAttribute(157, "aria-label", "Site value for " + line.Parameter.Label);
            // Seedable parameters show their product default as the hint; all others show (off).
            body.AddAttribute(158, "placeholder", line.Parameter.IsSeedable ? line.Parameter.Default : "(off)");
            body.AddAttribute(159, "value", BindConverter.FormatValue(edit.Value));
            // Standard two-way binding: each keystroke stores the raw text in the shared
            // SiteValueEdit and triggers a re-render, so the note, the problems and the button
            // states update while the operator types. SetUpdatesAttributeName tells the renderer
            // that the browser changes value by itself.
            body.AddAttribute(160, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => edit.Value = value, edit.Value));
            body.SetUpdatesAttributeName("value");
            body.CloseElement();

            // The presence-flag checkbox appears only for a non-seedable parameter with a
            // non-blank value. If the value is later cleared, EnablesFeature stays in the buffer
            // but is not saved, because CurrentOverrides skips blank values.
            if (!line.Parameter.IsSeedable && edit.Value.Trim().Length > 0)
            {
                body.OpenElement(161, "label");
                body.AddAttribute(162, "class", "mt-1 flex items-start gap-1.5 text-xs text-warning");
                body.OpenElement(163, "input");
                body.AddAttribute(164, "type", "checkbox");
                body.AddAttribute(165, "class", "mt-0.5");
                body.AddAttribute(166, "checked", BindConverter.FormatValue(edit.EnablesFeature));
                body.AddAttribute(167, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => edit.EnablesFeature = value, edit.EnablesFeature));
                body.SetUpdatesAttributeName("checked");
                body.CloseElement();
                body.AddMarkupContent(169, "<span>Presence flag: creating it switches the feature on</span>");
                body.CloseElement();
            }

            // The note depends on both the seed action and the trimmed site value; null means
            // there is nothing to explain for this row.
            var note = SiteValueNote(line, edit);
            if (note is not null)
            {
                body.OpenElement(170, "div");
                body.AddAttribute(171, "class", "mt-1 text-xs text-text-muted");
                body.AddContent(172, note);
                body.CloseElement();
            }
            body.CloseElement();

            body.OpenElement(174, "td");
            body.AddAttribute(175, "class", "px-4 py-2 text-text-muted");
            body.AddContent(176, line.Parameter.Description);
            body.CloseElement();

            body.CloseElement();
        }

        body.CloseElement();
        body.CloseElement();
        body.CloseElement();

        // Each access to CurrentProblems revalidates the buffer; the problems listed here also
        // disable the save button and the customised download button.
        foreach (var problem in CurrentProblems)
        {
            body.OpenElement(177, "div");
            body.AddAttribute(178, "class", "mt-3 inline-flex items-center gap-1 text-sm text-danger");
            body.OpenComponent<Icon>(179);
            body.AddComponentParameter(180, "Name", "x-circle");
            body.AddComponentParameter(181, "Size", 14);
            body.CloseComponent();
            body.AddContent(182, " ");
            body.AddContent(183, problem.Label);
            body.AddContent(184, ": ");
            body.AddContent(185, problem.Message);
            body.CloseElement();
        }

        // The button row and the run steps are hidden only when nothing needs seeding, no value is
        // typed and none is saved, so clearing every typed value still leaves Save reachable for
        // saved values.
        if (!_parameters.NeedsSeeding && CurrentOverrides.Count == 0 && _savedOverrides.Count == 0)
        {
            return;
        }

        body.OpenElement(186, "div");
        body.AddAttribute(187, "class", "mt-4 flex flex-wrap items-center gap-2");

        body.OpenComponent<Button>(188);
        body.AddComponentParameter(189, "Variant", Button.ButtonVariant.Secondary);
        body.AddComponentParameter(190, "Size", Button.ButtonSize.Sm);
        // Save needs SiteValuesDirty, which compares the trimmed, label-sorted buffer with the
        // saved list sorted the same way using ParameterOverride's default equality. It also needs
        // no validation problems and a successful read of the saved values, so nothing is saved
        // while the stored values are unknown.
        body.AddComponentParameter(191, "Disabled", !SiteValuesDirty || CurrentProblems.Count > 0 || _overridesError is not null);
        body.AddComponentParameter(192, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveOverridesAsync));
        body.AddAttribute(193, "ChildContent", (RenderFragment)(label => label.AddContent(194, "Save site values")));
        body.CloseComponent();

        // The customised download is offered only when at least one site value is non-blank, and
        // its label counts them, e.g. "Download munparmseed.p with 2 site value(s)".
        if (CurrentOverrides.Count > 0)
        {
            body.OpenComponent<Button>(195);
            body.AddComponentParameter(196, "Variant", Button.ButtonVariant.Primary);
            body.AddComponentParameter(197, "Size", Button.ButtonSize.Sm);
            body.AddComponentParameter(198, "Disabled", CurrentProblems.Count > 0 || _overridesError is not null);
            body.AddComponentParameter(199, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadCustomisedSeedAsync));
            body.AddAttribute(200, "ChildContent", (RenderFragment)(label =>
            {
                label.AddContent(201, "Download ");
                label.AddContent(202, SeedFileName);
                label.AddContent(203, " with ");
                label.AddContent(204, CurrentOverrides.Count);
                label.AddContent(205, " site value(s)");
            }));
            body.CloseComponent();
        }

        // Whenever this row is shown, the plain download is offered too; it builds the program
        // without any site values.
        body.OpenComponent<Button>(206);
        body.AddComponentParameter(207, "Variant", Button.ButtonVariant.Secondary);
        body.AddComponentParameter(208, "Size", Button.ButtonSize.Sm);
        body.AddComponentParameter(209, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadSeedAsync));
        body.AddAttribute(210, "ChildContent", (RenderFragment)(label =>
        {
            label.AddContent(211, "Download plain ");
            label.AddContent(212, SeedFileName);
        }));
        body.CloseComponent();

        body.CloseElement();

        // Steps for running the downloaded program; the step about apply-overrides is added only
        // when site values exist.
        body.OpenElement(214, "ol");
        body.AddAttribute(215, "class", "mt-3 list-decimal pl-5 text-sm text-text-muted");
        body.AddMarkupContent(216, "<li>Copy it to the Promun host. It is self-contained and touches only incparm in the INC database.</li>");
        body.OpenElement(217, "li");
        body.AddContent(218, "Dry run: ");
        body.OpenElement(219, "code");
        body.AddContent(220, "_progres -b -pf promun.pf -p ");
        body.AddContent(221, SeedFileName);
        body.AddContent(222, " -param \"dry-run,out=C:\\temp\\munparmseed-dry.txt\"");
        body.CloseElement();
        body.AddContent(223, ", and read the report.");
        body.CloseElement();
        body.AddMarkupContent(225, "<li>Run it for real with <code>-param \"out=C:\\temp\\munparmseed.txt\"</code>, then Refresh here.</li>");
        if (CurrentOverrides.Count > 0)
        {
            body.AddMarkupContent(226, "<li>Site values for parameters <em>already on file</em> are not applied by that run — the report says so. To set them, dry run first with "
                + "<code>-param \"dry-run,apply-overrides,out=C:\\temp\\munparmseed-dry.txt\"</code> (OVERRIDE lines name the value they replace), then run with "
                + "<code>-param \"apply-overrides,out=C:\\temp\\munparmseed.txt\"</code>. A till that is already running may still hold the old values.</li>");
        }
        body.CloseElement();
    }

    /// <summary>Layout: the per-database card's body — one collapsible section per parameter file.</summary>
    private void BuildTablesBody(RenderTreeBuilder body)
    {
        // The intro text renders even when the table read failed; the error then follows it and
        // the method stops.
        body.AddMarkupContent(232, "<p class=\"mb-3 text-sm text-text-muted\">What Promun keeps in each database's parameter file — proparm, incparm, exdparm, payparm (HRS), recparm and arcparm — and which program maintains it. A table whose values are wider than the reference's declared width cannot be read over ODBC until <code>promun-dba schema update</code> has run; the engine's message is shown in its place. Long values are truncated here — click one to see it in full and copy it.</p>");

        if (_parameterTablesError is not null)
        {
            body.OpenElement(233, "span");
            body.AddAttribute(234, "class", "inline-flex items-center gap-1 text-sm text-danger");
            body.OpenComponent<Icon>(235);
            body.AddComponentParameter(236, "Name", "x-circle");
            body.AddComponentParameter(237, "Size", 14);
            body.CloseComponent();
            body.AddContent(238, " Could not read the parameter tables: ");
            body.AddContent(239, _parameterTablesError);
            body.CloseElement();
            return;
        }

        // Reached with neither tables nor an error, for instance during a refresh after LoadAsync
        // has cleared both fields.
        if (_parameterTables is null)
        {
            return;
        }

        // Each file area becomes a details element, collapsed until clicked; its summary shows
        // database.table, a row count or the read error, and GoverningProgram's note.
        foreach (var table in _parameterTables)
        {
            body.OpenElement(240, "details");
            body.AddAttribute(241, "class", "mb-3 rounded border border-border-muted");

            body.OpenElement(242, "summary");
            body.AddAttribute(243, "class", "cursor-pointer px-3 py-2 text-sm");
            body.OpenElement(244, "span");
            body.AddAttribute(245, "class", "font-mono");
            body.AddContent(246, table.Database + "." + table.Table);
            body.CloseElement();
            if (table.IsRead)
            {
                body.OpenElement(247, "span");
                body.AddAttribute(248, "class", "text-text-muted");
                body.AddContent(249, " — ");
                body.AddContent(250, table.Rows.Count);
                body.AddContent(251, " parameter(s)");
                body.CloseElement();
            }
            else
            {
                body.OpenElement(252, "span");
                body.AddAttribute(253, "class", "text-danger");
                body.AddContent(254, " — ");
                body.AddContent(255, table.Error);
                body.CloseElement();
            }
            body.OpenElement(256, "span");
            body.AddAttribute(257, "class", "text-text-muted");
            body.AddContent(258, " · ");
            // A database and table pair not listed in GoverningProgram gives an empty string,
            // leaving only the separator.
            body.AddContent(259, GoverningProgram(table.Database, table.Table));
            body.CloseElement();
            body.CloseElement();

            // The download button and the row table appear only for areas that were read; a
            // readable area with no rows shows the button but no table.
            if (table.IsRead)
            {
                body.OpenElement(260, "div");
                body.AddAttribute(261, "class", "flex items-center justify-end px-3 pb-2");
                body.OpenComponent<Button>(262);
                body.AddComponentParameter(263, "Variant", Button.ButtonVariant.Secondary);
                body.AddComponentParameter(264, "Size", Button.ButtonSize.Sm);
                body.AddComponentParameter(265, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DownloadTableAsync(table)));
                body.AddAttribute(266, "ChildContent", (RenderFragment)(label => label.AddContent(267, "Download")));
                body.CloseComponent();
                body.CloseElement();

                if (table.Rows.Count > 0)
                {
                    body.OpenElement(268, "div");
                    body.AddAttribute(269, "class", "overflow-x-auto");
                    body.OpenElement(270, "table");
                    body.AddAttribute(271, "class", "w-full text-sm");
                    body.AddMarkupContent(272, "<thead><tr class=\"border-b border-border bg-surface-sunken/50\">"
                        + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Parameter</th>"
                        + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Value</th>"
                        + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Own</th>"
                        + "<th class=\"px-4 py-2.5 text-left text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted\">Description</th>"
                        + "</tr></thead>");
                    body.OpenElement(273, "tbody");

                    foreach (var row in table.Rows)
                    {
                        body.OpenElement(274, "tr");
                        body.AddAttribute(275, "class", "border-b border-border-muted");

                        body.OpenElement(276, "td");
                        body.AddAttribute(277, "class", "px-4 py-2 font-mono");
                        body.AddContent(278, row.Label);
                        body.CloseElement();

                        body.OpenElement(280, "td");
                        body.AddAttribute(281, "class", "px-4 py-2 font-mono");
                        if (row.Value.Length == 0)
                        {
                            body.AddMarkupContent(282, "<span class=\"text-text-muted\">(blank)</span>");
                        }
                        else if (row.Value.Length > ValuePreviewLength)
                        {
                            body.OpenElement(283, "button");
                            body.AddAttribute(284, "type", "button");
                            body.AddAttribute(285, "class", "text-left underline decoration-dotted hover:text-accent");
                            // Captures this iteration's table and row, so the modal title names
                            // the right area and label.
                            body.AddAttribute(286, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowValueForRow(table, row)));
                            body.AddContent(287, Preview(row.Value));
                            body.CloseElement();
                        }
                        else
                        {
                            body.OpenElement(288, "span");
                            body.AddContent(289, row.Value);
                            body.CloseElement();
                        }
                        body.CloseElement();

                        body.OpenElement(291, "td");
                        body.AddAttribute(292, "class", "px-4 py-2 text-text-muted");
                        // Own is shown as yes or no, the same wording the tab-delimited download
                        // uses.
                        body.AddContent(293, row.Own ? "yes" : "no");
                        body.CloseElement();

                        body.OpenElement(295, "td");
                        body.AddAttribute(296, "class", "px-4 py-2 text-text-muted");
                        body.AddContent(297, row.Description);
                        body.CloseElement();

                        body.CloseElement();
                    }

                    body.CloseElement();
                    body.CloseElement();
                    body.CloseElement();
                }
            }

            body.CloseElement();
        }
    }

    #endregion

    /// <summary>
    /// Initialisation does no work; all reading starts from OnAfterRenderAsync.
    /// </summary>
    protected override Task OnInitializedAsync() => Task.CompletedTask;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Read lazily after the first paint so the page shell renders before the
        // files are read.
        if (!firstRender || _loadStarted)
        {
            return;
        }

        // Marks the automatic read as started before awaiting it, so any later call returns at the
        // guard.
        _loadStarted = true;
        await LoadAsync();
        // Lifecycle callbacks do not re-render by themselves, so this render is what shows the
        // loaded results.
        StateHasChanged();
    }

    /// <summary>
    /// Reads the INC, PROMUN and per-area parameter files in one scope.
    /// </summary>
    private async Task LoadAsync()
    {
        // The immediate StateHasChanged shows the button's loading state before the reads begin;
        // the finally block resets _loading however the try block ends.
        _loading = true;
        StateHasChanged();

        try
        {
            // One scope serves both services for this read and is disposed when the try block
            // exits.
            using var scope = ServiceProvider.CreateScope();

            // Clearing the fields first means a part that fails shows its own error rather than
            // data left over from the previous read.
            _parameters = null;
            _parametersError = null;
            _parameterTables = null;
            _parameterTablesError = null;
            // On success this rebuilds _edits from the store, so a refresh discards any typed
            // edits that were not saved.
            await LoadOverridesAsync();

            // Each service read has its own catch, so one failing leaves the other's result
            // intact; only the exception message is kept for display.
            try
            {
                _parameters = await scope.ServiceProvider
                    .GetRequiredService<SiteParameterAuditService>()
                    .AuditAsync();
            }
            catch (Exception error)
            {
                _parametersError = error.Message;
            }

            try
            {
                _parameterTables = await scope.ServiceProvider
                    .GetRequiredService<SiteParameterTablesService>()
                    .ReadAsync();
            }
            catch (Exception error)
            {
                _parameterTablesError = error.Message;
            }

            // Set even when both reads failed, so the cards render and can show their errors.
            _readAt = DateTime.UtcNow;
            _loaded = true;
        }
        finally
        {
            _loading = false;
        }
    }

    /// <summary>
    /// The cluster stamp, when every database that answered agrees on it.
    /// </summary>
    /// <remarks>
    /// Each editor filed by <c>promun/chr/pro135set.p</c> carries the same
    /// <c>HIGHWATER</c> value, so a mixed cluster — partial bring-up — shows here.
    /// <see langword="null" /> when no database answered.
    /// </remarks>
    private (bool Consistent, string Detail)? Highwater()
    {
        // A failed table read leaves _parameterTables null and is treated the same as no answers.
        if (_parameterTables is null)
        {
            return null;
        }

        // Takes the first HIGHWATER row of each readable table, matched case-insensitively, and
        // drops tables that have none or a blank value. For example inc=42, rec=42 and exd with no
        // such row give two stamps.
        var stamps = _parameterTables
            .Where(t => t.IsRead)
            .Select(t => (t.Database, Value: t.Rows.FirstOrDefault(r =>
                string.Equals(r.Label, "HIGHWATER", StringComparison.OrdinalIgnoreCase))?.Value ?? string.Empty))
            .Where(s => s.Value.Length > 0)
            .ToList();

        if (stamps.Count == 0)
        {
            return null;
        }

        // Values compare ordinally, so any difference in case or spacing counts as disagreement.
        // With inc=42 and rec=43 the detail reads "cluster HIGHWATER stamps differ: inc=42,
        // rec=43".
        var distinct = stamps.Select(s => s.Value).Distinct(StringComparer.Ordinal).ToList();

        if (distinct.Count == 1)
        {
            return (true, $"cluster HIGHWATER stamps agree ({distinct[0]})");
        }

        return (false, $"cluster HIGHWATER stamps differ: {string.Join(", ", stamps.Select(s => $"{s.Database}={s.Value}"))}");
    }

    #region Site values

    /// <summary>The edit buffer, one entry per label, keyed case-insensitively.</summary>
    private readonly Dictionary<string, SiteValueEdit> _edits = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The site values currently saved for this host — what <see cref="_edits"/> started from.</summary>
    private IReadOnlyList<ParameterOverride> _savedOverrides = [];

    /// <summary>One editable site value.</summary>
    private sealed class SiteValueEdit
    {
        /// <summary>
        /// Raw text as typed, untrimmed; trimming happens only when overrides are derived or notes
        /// are built.
        /// </summary>
        public string Value { get; set; } = string.Empty;
        /// <summary>
        /// Reaches a ParameterOverride only together with a non-blank value.
        /// </summary>
        public bool EnablesFeature { get; set; }
    }

    /// <summary>
    /// Reads the saved values. A read failure is shown inline; the audit still renders, showing every default.
    /// </summary>
    private async Task LoadOverridesAsync()
    {
        // On success the buffer is rebuilt from the saved list; on failure _savedOverrides and
        // _edits keep their previous contents and only the error is recorded.
        try
        {
            _savedOverrides = await OverrideStore.LoadAsync();
            _overridesError = null;
            _edits.Clear();
            foreach (var saved in _savedOverrides)
            {
                // The indexer assignment keeps the last entry when two saved labels differ only by
                // case, because the dictionary ignores case.
                _edits[saved.Label] = new SiteValueEdit { Value = saved.Value, EnablesFeature = saved.EnablesFeature };
            }
        }
        catch (Exception error)
        {
            _overridesError = error.Message;
        }
    }

    /// <summary>The edit buffer for one label, created on first touch.</summary>
    private SiteValueEdit EditFor(string label)
    {
        // The lookup ignores case, so a saved label matches the audit's label regardless of case.
        if (!_edits.TryGetValue(label, out var edit))
        {
            _edits[label] = edit = new SiteValueEdit();
        }

        return edit;
    }

    /// <summary>The edit buffer as it would be saved — a blank value means no site value.</summary>
    private IReadOnlyList<ParameterOverride> CurrentOverrides => _edits
        .Where(e => e.Value.Value.Trim().Length > 0)
        .Select(e => new ParameterOverride(e.Key, e.Value.Value.Trim(), e.Value.EnablesFeature))
        .OrderBy(o => o.Label, StringComparer.OrdinalIgnoreCase)
        .ToList();

    /// <summary>The edit buffer checked the way the seed generator checks it.</summary>
    private IReadOnlyList<ParameterOverrideProblem> CurrentProblems =>
        ParameterOverrideValidator.Validate(
            CurrentOverrides,
            null);

    /// <summary>Whether the edit buffer differs from the saved site parameters.</summary>
    private bool SiteValuesDirty => !CurrentOverrides.SequenceEqual(
        _savedOverrides.OrderBy(o => o.Label, StringComparer.OrdinalIgnoreCase));

    /// <summary>
    /// The plain-language note under a site value — what it will do on the next seed run.
    /// </summary>
    private static string? SiteValueNote(ParameterSeedLine line, SiteValueEdit edit)
    {
        // Trimmed the same way CurrentOverrides trims, so a site value of " Y " counts as equal to
        // an on-file Y.
        var value = edit.Value.Trim();
        if (value.Length == 0)
        {
            return null;
        }

        // Example: UpToDate with Resolved.Value N and site value Y gives "On file as N: only
        // apply-overrides changes it."; with site value N there is nothing to say. SeedDefault,
        // SeedPresenceFlagOff and any other action give null.
        return line.Action switch
        {
            // A value on file is only ever changed by an explicit apply-overrides run.
            ParameterSeedAction.UpToDate when line.Resolved.Value != value =>
                $"On file as {line.Resolved.Value}: only apply-overrides changes it.",

            // On file but blank: a plain run leaves it blank.
            ParameterSeedAction.PresentBlank =>
                "On file, blank: only apply-overrides sets it.",

            // Held under an old label: apply-overrides sets the site value instead.
            ParameterSeedAction.RenameOldLabel when line.Resolved.Value != value =>
                $"Old label {line.Resolved.SourceLabel} holds {line.Resolved.Value}: apply-overrides sets {value} instead.",

            _ => null,
        };
    }

    /// <summary>Saves the site values to the host-local file the seed program is built from.</summary>
    private async Task SaveOverridesAsync()
    {
        try
        {
            // A single snapshot, so the store, _savedOverrides and the toast count all use exactly
            // the same list.
            var toSave = CurrentOverrides;
            await OverrideStore.SaveAsync(toSave);
            // Replacing _savedOverrides after a successful save clears SiteValuesDirty; if the
            // save throws, the old list stays and the page remains dirty.
            _savedOverrides = toSave;
            Toast.Success($"Saved {toSave.Count} site value(s).");
        }
        catch (Exception error)
        {
            Toast.Error("Could not save the site values: " + error.Message);
        }
    }

    /// <summary>Generates and downloads the seed program with the current site values built in, saving them first.</summary>
    private async Task DownloadCustomisedSeedAsync()
    {
        try
        {
            // Saves unsaved edits first. SaveOverridesAsync reports its own failure by toast and
            // returns normally, and the program below is built from the on-screen values either
            // way.
            if (SiteValuesDirty)
            {
                await SaveOverridesAsync(); // do not give the operator a download with different values to what they see
            }

            var overrides = CurrentOverrides;
            // Build receives a text naming this bridge and host, plus the trimmed, label-sorted
            // overrides.
            var program = PromunParameterSeedScript.Build($"the Telvonex Promun bridge on {Environment.MachineName}", overrides);
            // The browser-side function receives the file name and the whole program text.
            await JS.InvokeVoidAsync("telvonexDownloadTextFile", SeedFileName, program);
            Toast.Success($"Generated {SeedFileName} with {overrides.Count} site value(s)");
        }
        catch (Exception error)
        {
            Toast.Error($"Could not generate {SeedFileName}: " + error.Message);
        }
    }

    /// <summary>Opens the modal on a declared parameter's resolved, in-effect value.</summary>
    private void ShowValueForDeclared(ParameterSeedLine line)
    {
        // The title pairs the fixed inc.incparm area with the label; the value is the resolved
        // one, which may come from an older label or from the default.
        ShowValue($"inc.incparm — {line.Parameter.Label}", line.Parameter.Description, line.Resolved.Value);
    }

    /// <summary>Opens the modal on a site-file parameter's value.</summary>
    private void ShowValueForRow(SiteParameterTable table, SiteParameterRow row)
    {
        ShowValue($"{table.Database}.{table.Table} — {row.Label}", row.Description, row.Value);
    }

    /// <summary>
    /// Shared by both kinds of row; setting _modalOpen to true opens the modal on the re-render
    /// that follows the click.
    /// </summary>
    private void ShowValue(string title, string description, string value)
    {
        _modalTitle = title;
        // A blank description becomes null, so the modal is given no description rather than an
        // empty one.
        _modalDescription = string.IsNullOrWhiteSpace(description) ? null : description;
        _modalValue = value;
        _modalOpen = true;
    }

    /// <summary>Copies the full value in the modal to the clipboard.</summary>
    private async Task CopyModalValueAsync()
    {
        try
        {
            // Any exception from the interop call is caught and shown as a toast.
            await JS.InvokeVoidAsync("telvonexCopyText", _modalValue ?? string.Empty);
            Toast.Success("Value copied.");
        }
        catch (Exception error)
        {
            Toast.Error("Could not copy the value: " + error.Message);
        }
    }

    /// <summary>One value's preview: long values are truncated, their whole value is behind the modal.</summary>
    private static string Preview(string value) => value.Length <= ValuePreviewLength
        ? value
        : value[..ValuePreviewLength] + "…";

    /// <summary>
    /// Downloads one file area's parameters as tab-delimited text, the way the account reports go.
    /// </summary>
    private async Task DownloadTableAsync(SiteParameterTable table)
    {
        // The output is a # line with the area, read time and host, then a header row, then one
        // tab-separated line per row; the file is named database-table.txt, e.g. inc-incparm.txt.
        var text = new System.Text.StringBuilder()
            .AppendLine($"# {table.Database}.{table.Table} — read {_readAt.ToLocalTime():yyyy-MM-dd HH:mm:ss} by the Telvonex Promun bridge on {Environment.MachineName}")
            .AppendLine("label\tvalue\town\tdescription");

        // Rows are written in the order the table service returned them.
        foreach (var row in table.Rows)
        {
            text.AppendLine($"{row.Label}\t{row.Value}\t{(row.Own ? "yes" : "no")}\t{row.Description}");
        }

        await JS.InvokeVoidAsync("telvonexDownloadTextFile", $"{table.Database}-{table.Table}.txt", text.ToString());
        Toast.Success($"Downloaded {table.Database}-{table.Table}.txt");
    }

    /// <summary>
    /// Generates and downloads the plain seed program, without site values.
    /// </summary>
    private async Task DownloadSeedAsync()
    {
        try
        {
            // No site values: a plain seeding run never sets a parameter someone has customised.
            var program = PromunParameterSeedScript.Build(
                $"the Telvonex Promun bridge on {Environment.MachineName}");
            // Uses the same file name as the customised download, so either download is
            // munparmseed.p and the run steps shown on the page fit both.
            await JS.InvokeVoidAsync("telvonexDownloadTextFile", SeedFileName, program);
            Toast.Success($"Generated {SeedFileName}");
        }
        catch (Exception error)
        {
            Toast.Error($"Could not generate {SeedFileName}: " + error.Message);
        }
    }

    /// <summary>The seed program's file name, used for both downloads.</summary>
    private const string SeedFileName = "munparmseed.p";

    /// <summary>Operator-facing name for what the seed program will do about one parameter.</summary>
    private static string SeedLabel(ParameterSeedLine line) => line.Action switch
    {
        ParameterSeedAction.UpToDate => "On file",
        ParameterSeedAction.PresentBlank => "On file (blank)",
        ParameterSeedAction.RenameOldLabel => "Old label " + line.Resolved.SourceLabel,
        ParameterSeedAction.SeedDefault => "Not on file — default",
        ParameterSeedAction.SeedPresenceFlagOff => "Not on file (flag, off)",
        _ => line.Action.ToString(),
    };

    /// <summary>
    /// The program that maintains each parameter area, so a missing parameter has somewhere legitimate to be
    /// set. Named because an operator who sees a missing parameter should not have to go looking for its owner.
    /// </summary>
    private static string GoverningProgram(string database, string table) => (database, table) switch
    {
        ("promun", "proparm") => "maintained by promun/gui/parmaint.p",
        ("inc", "incparm") => "parmaint.p, plus the munparmDef declarations in mun/bl",
        ("exd", "exdparm") => "parmaint.p and the IGL screens",
        ("hrs", "payparm") => "parmaint.p (filed under the hrs database)",
        ("rec", "recparm") => "cluster stamp only — written by promun/chr/pro135set.p",
        ("arc", "arcparm") => "maintained by promun/gui/arc900r.p",
        _ => string.Empty,
    };

    #endregion
}
