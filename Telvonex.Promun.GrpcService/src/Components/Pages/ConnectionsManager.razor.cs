/*
 * Renders an admin page listing a fixed set of database names, each with editable DSN, user name
 * and password fields, and lets an operator test or save an ODBC connection string per entry. On
 * initialization each entry is filled by parsing the string read from SecureConfigStore. Input
 * binders write edits straight onto the shared entry objects in _databases, which every render
 * reads back. Testing builds a string from the entry and opens an OdbcConnection on a worker
 * thread. Saving writes the string to SecureConfigStore and then to the injected connection
 * manager, and raises a prompt that leads through a confirmation dialog to a POST on the restart
 * endpoint.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Axiom.Components.Primitives;
using Telvonex.Dalrofen.SecureConfig;
using Telvonex.Dalrofen.Shared.Connection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using System.Data.Odbc;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages
{
    [Route("/admin/connections")]
    public class ConnectionsManager : ComponentBase
    {
        /// <summary>
        /// Used only by ConfirmRestartAsync for the yes/no question asked before restarting.
        /// </summary>
        [Inject] private IDialogService Dialog { get; set; } = default!;
        [Inject] private IToastService Toast { get; set; } = default!;
        /// <summary>
        /// Receives each saved string right after SecureConfigStore has stored it, keyed by the
        /// entry's Name.
        /// </summary>
        [Inject] private IConnectionManager ConnMgr { get; set; } = default!;
        [Inject] private NavigationManager Nav { get; set; } = default!;
        /// <summary>
        /// Decides whether the restart button and dialog speak of stopping the process
        /// (Development) or restarting it.
        /// </summary>
        [Inject] private IWebHostEnvironment Env { get; set; } = default!;

        /// <summary>
        /// Filled once in OnInitialized. The render loop, the input binders and the handlers all
        /// work on these same entry objects, so a binder's write is seen by the next render without
        /// any copying.
        /// </summary>
        private List<DatabaseEntry> _databases = new();

        /// <summary>
        /// Emits the title and header, then one Card per entry in _databases order, then the
        /// restart alert only while _showRestartPrompt is set.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "Database Connections - Telvonex Promun Admin");
            }));
            builder.CloseComponent();

            builder.OpenComponent<PageHeader>(4);
            builder.AddComponentParameter(5, "Title", "Database Connections");
            builder.AddComponentParameter(6, "Description", "Manage ODBC connection strings for OpenEdge databases");
            builder.AddComponentParameter(7, "Icon", "plugs");
            builder.AddComponentParameter(8, "Class", "mb-6");
            builder.CloseComponent();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "space-y-4");
            // Each lambda below captures its own loop variable db, so every card's binders and
            // buttons act on their own entry.
            foreach (var db in _databases)
            {
                builder.OpenComponent<Card>(12);
                // Optional entries are drawn slightly faded, and required ones at full opacity.
                builder.AddComponentParameter(13, "Class", db.IsRequired ? "" : "opacity-90");
                builder.AddAttribute(14, "Header", (RenderFragment)(header =>
                {
                    header.OpenElement(15, "div");
                    header.AddAttribute(16, "class", "flex items-center justify-between gap-3");
                    header.OpenElement(17, "div");
                    header.AddAttribute(18, "class", "flex items-center gap-2 min-w-0");
                    header.OpenElement(19, "strong");
                    header.AddAttribute(20, "class", "font-mono text-sm text-text");
                    header.AddContent(21, db.Name);
                    header.CloseElement();
                    header.OpenComponent<Badge>(23);
                    header.AddComponentParameter(24, "Variant", db.IsRequired ? Badge.BadgeVariant.Accent : Badge.BadgeVariant.Neutral);
                    header.AddComponentParameter(25, "Size", Badge.BadgeSize.Sm);
                    header.AddAttribute(26, "ChildContent", (RenderFragment)(badge =>
                    {
                        badge.AddContent(27, db.IsRequired ? "required" : "optional");
                    }));
                    header.CloseComponent();
                    header.CloseElement();
                    header.OpenElement(29, "div");
                    header.AddAttribute(30, "class", "flex items-center gap-1.5 text-sm shrink-0");
                    // RenderConnectionStatus picks one of four status labels for this header.
                    header.AddContent(31, RenderConnectionStatus(db));
                    header.CloseElement();
                    header.CloseElement();
                }));
                builder.AddAttribute(32, "Body", (RenderFragment)(body =>
                {
                    body.OpenElement(33, "div");
                    body.AddAttribute(34, "class", "grid gap-3 grid-cols-1 md:grid-cols-3");

                    body.OpenElement(35, "div");
                    body.AddMarkupContent(36, "<label class=\"block text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted mb-1\">DSN Name</label>");
                    body.OpenElement(37, "input");
                    body.AddAttribute(38, "type", "text");
                    body.AddAttribute(39, "class", FieldInputClass);
                    body.AddAttribute(40, "placeholder", "e.g., " + db.Name);
                    // The binder fires on the input's change event rather than on every keystroke,
                    // and writes the committed text into the entry through the setter lambda.
                    body.AddAttribute(41, "value", BindConverter.FormatValue(db.DsnName));
                    body.AddAttribute(42, "onchange", EventCallback.Factory.CreateBinder(this, value => db.DsnName = value, db.DsnName));
                    body.SetUpdatesAttributeName("value");
                    body.CloseElement();
                    body.CloseElement();

                    body.OpenElement(44, "div");
                    body.AddMarkupContent(45, "<label class=\"block text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted mb-1\">Username</label>");
                    body.OpenElement(46, "input");
                    body.AddAttribute(47, "type", "text");
                    body.AddAttribute(48, "class", FieldInputClass);
                    body.AddAttribute(49, "placeholder", "e.g., Sysprogress");
                    body.AddAttribute(50, "value", BindConverter.FormatValue(db.Username));
                    body.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, value => db.Username = value, db.Username));
                    body.SetUpdatesAttributeName("value");
                    body.CloseElement();
                    body.CloseElement();

                    body.OpenElement(53, "div");
                    body.AddMarkupContent(54, "<label class=\"block text-[0.6875rem] font-semibold uppercase tracking-wide text-text-muted mb-1\">Password</label>");
                    body.OpenElement(55, "input");
                    body.AddAttribute(56, "type", "password");
                    body.AddAttribute(57, "class", FieldInputClass);
                    // The stored password is not rendered back into the field's value, so it
                    // stays out of the page markup; a value entered here replaces the stored one.
                    body.AddAttribute(58, "value", BindConverter.FormatValue(""));
                    // Because the field starts blank, db.Password keeps the value parsed at load
                    // until the user commits a change here, so Test and Save reuse the stored
                    // password by default.
                    body.AddAttribute(59, "onchange", EventCallback.Factory.CreateBinder(this, value => db.Password = value, db.Password));
                    body.SetUpdatesAttributeName("value");
                    body.CloseElement();
                    body.CloseElement();

                    // The warning appears only while ErrorMessage is non-empty. TestConnection and
                    // SaveConnection clear it once their DSN check passes.
                    if (!string.IsNullOrEmpty(db.ErrorMessage))
                    {
                        body.OpenElement(60, "div");
                        body.AddAttribute(61, "class", "md:col-span-3");
                        body.OpenComponent<Alert>(62);
                        body.AddComponentParameter(63, "Variant", Alert.AlertVariant.Warning);
                        body.AddAttribute(64, "ChildContent", (RenderFragment)(alert =>
                        {
                            alert.OpenElement(65, "span");
                            alert.AddAttribute(66, "class", "font-mono text-xs");
                            alert.AddContent(67, db.ErrorMessage);
                            alert.CloseElement();
                        }));
                        body.CloseComponent();
                        body.CloseElement();
                    }

                    body.OpenElement(68, "div");
                    body.AddAttribute(69, "class", "md:col-span-3 flex justify-end gap-2");
                    body.OpenComponent<Button>(70);
                    body.AddComponentParameter(71, "Variant", Button.ButtonVariant.Secondary);
                    body.AddComponentParameter(72, "Size", Button.ButtonSize.Sm);
                    // Disabling the button while IsTesting is set keeps a second click from
                    // starting another test on the same entry.
                    body.AddComponentParameter(73, "Disabled", db.IsTesting);
                    body.AddComponentParameter(74, "Loading", db.IsTesting);
                    // An EventCallback created with this component as receiver re-renders it after
                    // the handler's Task completes, which is what makes the final IsTesting =
                    // false visible.
                    body.AddComponentParameter(75, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => TestConnection(db)));
                    body.AddAttribute(76, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(77, db.IsTesting ? "Testing..." : "Test Connection");
                    }));
                    body.CloseComponent();
                    body.OpenComponent<Button>(79);
                    body.AddComponentParameter(80, "Variant", Button.ButtonVariant.Primary);
                    body.AddComponentParameter(81, "Size", Button.ButtonSize.Sm);
                    body.AddComponentParameter(82, "Disabled", db.IsSaving);
                    body.AddComponentParameter(83, "Loading", db.IsSaving);
                    body.AddComponentParameter(84, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SaveConnection(db)));
                    body.AddAttribute(85, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(86, db.IsSaving ? "Saving..." : "Save");
                    }));
                    body.CloseComponent();
                    body.CloseElement();

                    body.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // Only a successful save sets this flag, and nothing on this page clears it, so the
            // prompt stays for the component's lifetime.
            if (_showRestartPrompt)
            {
                builder.OpenComponent<Alert>(87);
                builder.AddComponentParameter(88, "Variant", Alert.AlertVariant.Success);
                builder.AddComponentParameter(89, "Class", "mt-4");
                builder.AddAttribute(90, "ChildContent", (RenderFragment)(prompt =>
                {
                    prompt.OpenElement(91, "div");
                    prompt.AddAttribute(92, "class", "flex items-center justify-between gap-3 flex-wrap");
                    prompt.AddMarkupContent(93, "<div class=\"flex-1 min-w-0\"><strong>Connection strings updated and applied.</strong>\r\n                Settings pages now use the new connections. A restart is recommended if gRPC services also need the updated strings.\r\n            </div>");
                    prompt.OpenComponent<Button>(94);
                    prompt.AddComponentParameter(95, "Variant", Button.ButtonVariant.Danger);
                    prompt.AddComponentParameter(96, "Size", Button.ButtonSize.Sm);
                    prompt.AddComponentParameter(97, "Disabled", _isRestarting);
                    prompt.AddComponentParameter(98, "Loading", _isRestarting);
                    prompt.AddComponentParameter(99, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmRestartAsync));
                    prompt.AddAttribute(100, "ChildContent", (RenderFragment)(button =>
                    {
                        // In Development the action only stops the process. Elsewhere the label
                        // says the service is restarted.
                        button.AddContent(101, Env.IsDevelopment() ? "Stop Service" : "Restart Service");
                    }));
                    prompt.CloseComponent();
                    prompt.CloseElement();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Builds the six entries (the first three marked required) so every known database gets a
        /// card even without a stored string, then fills each card's fields from the store. Because
        /// the list is rebuilt here, edits that were never saved are lost when the component is
        /// created again.
        /// </summary>
        protected override void OnInitialized()
        {
            // Always show all known databases, even those without connection strings
            _databases =
            [
                new("rec", isRequired: true),
                new("inc", isRequired: true),
                new("promun", isRequired: true),
                new("exd"),
                new("hrs"),
                new("arc")
            ];

            // Load existing connection strings from vault
            foreach (var db in _databases)
            {
                // A throwing lookup is swallowed for that entry alone, so the remaining entries
                // still load. That entry keeps empty fields and shows "Not configured".
                try
                {
                    var connStr = SecureConfigStore.GetConnectionString(db.Name);
                    if (!string.IsNullOrEmpty(connStr))
                    {
                        // Only a non-empty stored string is parsed. Otherwise the fields stay at
                        // their "" defaults.
                        ParseConnectionString(db, connStr);
                    }
                }
                catch
                {
                    // No stored connection string, leave fields empty
                }
            }
        }

        /// <summary>
        /// A test result outranks DSN presence. For example, an entry with DSN "x" and TestResult
        /// None shows "Not tested", but after a failed test it shows "Failed" whatever its DSN.
        /// Because each test resets TestResult to None, an entry with a DSN reads "Not tested"
        /// while its test runs.
        /// </summary>
        private RenderFragment RenderConnectionStatus(DatabaseEntry db) => builder =>
        {
            if (db.TestResult == TestState.Success)
            {
                builder.OpenElement(102, "span");
                builder.AddAttribute(103, "class", "inline-flex items-center gap-1 text-success");
                builder.OpenComponent<Icon>(104);
                builder.AddComponentParameter(105, "Name", "check-circle");
                builder.AddComponentParameter(106, "Size", 14);
                builder.CloseComponent();
                builder.AddContent(107, " Connected");
                builder.CloseElement();
            }
            else if (db.TestResult == TestState.Failed)
            {
                builder.OpenElement(108, "span");
                builder.AddAttribute(109, "class", "inline-flex items-center gap-1 text-danger");
                builder.OpenComponent<Icon>(110);
                builder.AddComponentParameter(111, "Name", "x-circle");
                builder.AddComponentParameter(112, "Size", 14);
                builder.CloseComponent();
                builder.AddContent(113, " Failed");
                builder.CloseElement();
            }
            else if (!string.IsNullOrEmpty(db.DsnName))
            {
                builder.OpenElement(114, "span");
                builder.AddAttribute(115, "class", "inline-flex items-center gap-1 text-text-muted");
                builder.OpenComponent<Icon>(116);
                builder.AddComponentParameter(117, "Name", "circle");
                builder.AddComponentParameter(118, "Size", 14);
                builder.CloseComponent();
                builder.AddContent(119, " Not tested");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(120, "span");
                builder.AddAttribute(121, "class", "inline-flex items-center gap-1 text-text-faint");
                builder.OpenComponent<Icon>(122);
                builder.AddComponentParameter(123, "Name", "circle-dashed");
                builder.AddComponentParameter(124, "Size", 14);
                builder.CloseComponent();
                builder.AddContent(125, " Not configured");
                builder.CloseElement();
            }
        };

        /// <summary>
        /// Copies DSN, UID and PWD out of a key=value string, matching keys case-insensitively.
        /// Unknown keys are ignored, and a repeated key keeps its last value. Only the first '='
        /// splits, so a value may itself contain '='.
        /// </summary>
        private static void ParseConnectionString(DatabaseEntry db, string connStr)
        {
            var parts = SplitConnectionString(connStr);
            foreach (var part in parts)
            {
                var idx = part.IndexOf('=');
                // A segment without '=' carries no key and is skipped.
                if (idx < 0) continue;
                var key = part[..idx].Trim();
                var value = part[(idx + 1)..].Trim();
                // Reverses QuoteValue. For example, "{a;b}}c}" unwraps to "a;b}c": the outer
                // braces are dropped and each doubled '}' is collapsed.
                if (value.Length >= 2 && value[0] == '{' && value[^1] == '}')
                    value = value[1..^1].Replace("}}", "}");

                if (key.Equals("DSN", StringComparison.OrdinalIgnoreCase))
                    db.DsnName = value;
                else if (key.Equals("UID", StringComparison.OrdinalIgnoreCase))
                    db.Username = value;
                else if (key.Equals("PWD", StringComparison.OrdinalIgnoreCase))
                    db.Password = value;
            }
        }

        /// <summary>
        /// All three keys are always written, even when empty. For example, DsnName "sales",
        /// Username "" and Password "p;w" give "DSN=sales;UID=;PWD={p;w}".
        /// </summary>
        private string BuildConnectionString(DatabaseEntry db)
            => $"DSN={QuoteValue(db.DsnName)};UID={QuoteValue(db.Username)};PWD={QuoteValue(db.Password)}";

        /// <summary>
        /// Wraps a value in braces only when it contains ';' or starts with '{', doubling each '}'
        /// inside; "a}b;" becomes "{a}}b;}". Other values, even ones holding '}', are returned
        /// unchanged.
        /// </summary>
        private static string QuoteValue(string value)
            => value.Contains(';') || value.StartsWith('{') ? "{" + value.Replace("}", "}}") + "}" : value;

        /// <summary>
        /// Splits on ';' except inside a braced value, and drops empty segments such as the one
        /// between ";;". Tracing "DSN={a;b}};c};UID=u": the '{' follows "DSN=" with nothing after
        /// the '=', so brace mode starts. The first ';' and the "}}" pair are kept, the single '}'
        /// ends brace mode, and the next ';' yields "DSN={a;b}};c}". The tail "UID=u" is yielded
        /// after the loop.
        /// </summary>
        private static IEnumerable<string> SplitConnectionString(string connStr)
        {
            var part = new System.Text.StringBuilder();
            var inBraces = false;
            for (var i = 0; i < connStr.Length; i++)
            {
                var c = connStr[i];
                if (inBraces)
                {
                    // The doubled-brace test has to come before the single '}' test; otherwise an
                    // escaped "}}" would end the braced value early and a ';' after it would split
                    // the value.
                    if (c == '}' && i + 1 < connStr.Length && connStr[i + 1] == '}')
                    {
                        part.Append("}}");
                        i++;
                        continue;
                    }
                    // Every character in brace mode, the closing '}' included, still reaches the
                    // Append below, so the segment keeps its braces for ParseConnectionString to
                    // strip.
                    if (c == '}') inBraces = false;
                }
                else if (c == ';')
                {
                    if (part.Length > 0) yield return part.ToString();
                    part.Clear();
                    continue;
                }
                else if (c == '{')
                {
                    var s = part.ToString();
                    var eq = s.IndexOf('=');
                    // A '{' starts brace mode only when it directly follows '=' with at most
                    // whitespace between. In "PWD=a{b" the '{' stays an ordinary character.
                    if (eq >= 0 && s[(eq + 1)..].Trim().Length == 0) inBraces = true;
                }
                part.Append(c);
            }
            if (part.Length > 0) yield return part.ToString();
        }

        /// <summary>
        /// Tests the current field values, not the stored string, so unsaved edits can be checked
        /// before saving. The StateHasChanged before the await shows "Testing..." and clears the
        /// old status. OdbcConnection.Open blocks, so it runs inside Task.Run, and the using
        /// disposes the connection whether Open succeeds or throws.
        /// </summary>
        private async Task TestConnection(DatabaseEntry db)
        {
            // This early return leaves TestResult and the IsTesting flag untouched.
            if (string.IsNullOrWhiteSpace(db.DsnName))
            {
                db.ErrorMessage = "DSN name is required";
                return;
            }

            db.IsTesting = true;
            db.ErrorMessage = null;
            // The reset keeps a previous Success or Failed from showing during the new attempt.
            db.TestResult = TestState.None;
            StateHasChanged();

            try
            {
                var connStr = BuildConnectionString(db);
                await Task.Run(() =>
                {
                    using var conn = new OdbcConnection(connStr);
                    // Caps the wait for the login at 10 seconds, so a DSN that does not answer
                    // fails in bounded time.
                    conn.ConnectionTimeout = 10;
                    conn.Open();
                });
                db.TestResult = TestState.Success;
                Toast.Success($"{db.Name}: Connection successful", 5000);
            }
            catch (Exception ex)
            {
                db.TestResult = TestState.Failed;
                // The driver's exception text goes into the card's warning alert, and the toast
                // names only the database.
                db.ErrorMessage = ex.Message;
                Toast.Error($"{db.Name}: Connection failed", 5000);
            }
            finally
            {
                // The finally clears the flag on both the success and failure paths, so the button
                // is enabled again.
                db.IsTesting = false;
            }
        }

        /// <summary>
        /// The store is written before ConnMgr is updated. If the store throws, ConnMgr keeps its
        /// old string; if ConnMgr throws, the store already holds the new string and the card still
        /// shows the error. The method contains no await, so it runs to completion synchronously.
        /// </summary>
        private async Task SaveConnection(DatabaseEntry db)
        {
            if (string.IsNullOrWhiteSpace(db.DsnName))
            {
                db.ErrorMessage = "DSN name is required";
                return;
            }

            db.IsSaving = true;
            db.ErrorMessage = null;

            try
            {
                var connStr = BuildConnectionString(db);
                SecureConfigStore.SetConnectionString(db.Name, connStr);
                ConnMgr.UpdateConnectionString(db.Name, connStr);

                // Show the persistent restart alert
                _showRestartPrompt = true;
                Toast.Success($"{db.Name}: Connection string saved and applied", 5000);
            }
            catch (Exception ex)
            {
                db.ErrorMessage = ex.Message;
                Toast.Error($"{db.Name}: Save failed", 5000);
            }
            finally
            {
                db.IsSaving = false;
            }
        }

        /// <summary>
        /// The dialog's title, message and confirm label follow the same Development check as the
        /// button text. Nothing happens unless the user confirms.
        /// </summary>
        private async Task ConfirmRestartAsync()
        {
            var isDev = Env.IsDevelopment();
            var confirmed = await Dialog.Confirm(
                title: isDev ? "Stop the service?" : "Restart the service?",
                message: isDev
                    ? "The process will stop gracefully. Restart it from your terminal."
                    : "Windows will restart the service automatically. This page will reconnect in approximately 15 seconds.",
                confirmText: isDev ? "Stop" : "Restart",
                cancelText: "Cancel",
                variant: Telvonex.Axiom.Components.Feedback.Alert.AlertVariant.Warning);

            if (confirmed)
                await TriggerRestartAsync();
        }

        /// <summary>
        /// Sets _isRestarting and re-renders first, so the button is disabled and shows loading
        /// before the request goes out. Nothing clears the flag afterwards, so the button stays
        /// disabled.
        /// </summary>
        private async Task TriggerRestartAsync()
        {
            _isRestarting = true;
            StateHasChanged();

            try
            {
                // BaseUri ends with '/', so trimming it avoids a double slash. A base ending in
                // "/app/" gives ".../app/admin/api/restart".
                var url = Nav.BaseUri.TrimEnd('/') + "/admin/api/restart";
                // The POST is sent with no body and its response is not inspected.
                await _http.PostAsync(url, null);
            }
            catch
            {
                // Connection drops when process exits — expected
            }
        }

        /// <summary>
        /// One static client is shared by every instance of this page.
        /// </summary>
        private static readonly HttpClient _http = new();

        /// <summary>
        /// CSS class list shared by the DSN, user name and password inputs.
        /// </summary>
        const string FieldInputClass =
            "w-full h-9 rounded-md border border-border bg-surface-raised px-2.5 " +
            "text-sm text-text font-mono " +
            "focus:outline-none focus:ring-2 focus:ring-ring focus:border-accent";

        private bool _showRestartPrompt;
        private bool _isRestarting;

        /// <summary>
        /// None is the default for a new entry and is set again at the start of each test.
        /// </summary>
        private enum TestState { None, Success, Failed }

        /// <summary>
        /// Mutable form state for one database, edited in place by the binders and handlers. Name
        /// is the key used for both SecureConfigStore and ConnMgr.
        /// </summary>
        private class DatabaseEntry(string name, bool isRequired = false)
        {
            public string Name { get; } = name;
            public bool IsRequired { get; } = isRequired;
            public string DsnName { get; set; } = "";
            public string Username { get; set; } = "";
            public string Password { get; set; } = "";
            public bool IsTesting { get; set; }
            public bool IsSaving { get; set; }
            public TestState TestResult { get; set; }
            public string? ErrorMessage { get; set; }
        }
    }
}
