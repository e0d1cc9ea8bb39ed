/*
 * Drives the admin site of the real Program, hosted by the shared HostFactory. Plain GET requests
 * check that each page prerenders its heading. The button tests open a page's circuit with
 * AdminCircuit, change inputs, press buttons and wait for the status text. They then read the
 * result back from the StandInDb databases, the secure config store, files or registered services.
 * Tests in the 'host' collection share one host and xUnit runs them one at a time, so each test
 * that changes shared state puts it back in a finally block.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Dapper;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Dba.Schema.Parameters;
using Telvonex.Dalrofen.SecureConfig;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.GrpcService.Services;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Outbox;
using Telvonex.Promun.Tests.Host;
using Telvonex.Promun.Tests.StandIn;
using Xunit;

namespace Telvonex.Promun.Tests.Admin;

/// <summary>
/// The admin site on the real Program: every page prerenders with its heading; on the System settings page and the
/// outbox messages page the buttons are pressed over the page's Blazor circuit (<see cref="AdminCircuit"/>) and
/// their effect is read back from the stand-in.
/// </summary>
[Collection("host")]
public class AdminPageTests(HostFactory host)
{
    [Theory]
    [InlineData("/admin", "Dashboard")]
    [InlineData("/admin/connections", "Database Connections")]
    [InlineData("/admin/certificates", "HTTPS Certificate")]
    [InlineData("/admin/endpoints", "Endpoints")]
    [InlineData("/admin/system", "System Settings")]
    [InlineData("/admin/performance", "Performance")]
    [InlineData("/admin/outbox", "Outbox")]
    [InlineData("/admin/financial-period", "Financial Period")]
    [InlineData("/admin/receipting", "Receipting")]
    [InlineData("/admin/creditors", "Creditors")]
    [InlineData("/admin/debtors", "Debtors")]
    [InlineData("/admin/human-resources", "Human Resources")]
    [InlineData("/admin/meter-reading", "Meter Reading")]
    [InlineData("/admin/analytics", "Analytics")]
    [InlineData("/admin/features", "Modules")]
    [InlineData("/admin/outbox/messages", "Outbox Messages")]
    [InlineData("/admin/schema", "Database Schema Validation")]
    [InlineData("/admin/config-doctor", "Config Doctor")]
    [InlineData("/admin/parameters", "Site Parameters")]
    [InlineData("/admin/logs", "Logs")]
    public async Task Page_opens_with_its_heading(string route, string heading)
    {
        var response = await host.CreateClient().GetAsync(route);
        Assert.Equal(200, (int)response.StatusCode);
        // The heading must be the whole text of an h1 element, which may carry attributes;
        // Regex.Escape keeps any special characters in the heading literal.
        Assert.Matches($"<h1[^>]*>{Regex.Escape(heading)}</h1>", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task System_setting_is_saved_and_reset_to_default_on_its_page()
    {
        const string key = ConfigKey.System.StatementBatchSize;
        await using var page = await AdminCircuit.OpenAsync(host, "/admin/system");
        await page.ChangeAsync(key, "2500");
        await page.ClickAsync("Save", key);
        // Waiting for the status text makes sure the save has run on the server before the
        // database row is read.
        await page.WaitForTextAsync($"Saved: {key}");
        Assert.Equal("2500", StoredValue(key));

        await page.ClickAsync("Reset", key);
        await page.WaitForTextAsync($"Reset to default: {key}");
        // Reset writes the registry default into the stored row rather than leaving 2500 behind.
        Assert.Equal(ConfigRegistry.ByKey[key].DefaultValue, StoredValue(key));
    }

    [Fact]
    public async Task Connection_is_saved_encrypted_and_applied_on_its_page()
    {
        const string saved = "DSN=hrs;UID=promun;PWD=promun";
        // The manager is resolved up front so the finally block can point 'hrs' back at the
        // StandInDb connection.
        var connections = host.Services.CreateScope().ServiceProvider.GetRequiredService<IConnectionManager>();
        try
        {
            await using (var page = await AdminCircuit.OpenAsync(host, "/admin/connections"))
            {
                await page.ChangeAsync("DSN Name", "hrs", within: "hrs");
                await page.ChangeAsync("Username", "promun", within: "hrs");
                await page.ChangeAsync("Password", "promun", within: "hrs");
                await page.ClickAsync("Save", "hrs");
                await page.WaitForTextAsync("hrs: Connection string saved and applied");
            }
            Assert.Equal(saved, SecureConfigStore.GetConnectionString("hrs"));
            // The store file must not hold the connection string as readable text; it is read back
            // only through SecureConfigStore.
            Assert.DoesNotContain("DSN=hrs", File.ReadAllText(SecureConfigStore.StorePath));
            // The manager now opens through the saved DSN (ODBC drops the password from the string once open).
            using var applied = await connections.GetConnectionAsync("hrs");
            Assert.StartsWith("DSN=hrs;UID=promun;", applied.ConnectionString);

            // A password holding ';' is stored quoted and is not sent back to the browser.
            await using (var page = await AdminCircuit.OpenAsync(host, "/admin/connections"))
            {
                await page.ChangeAsync("Password", "pro;Database=rec", within: "hrs");
                await page.ClickAsync("Save", "hrs");
                await page.WaitForTextAsync("hrs: Connection string saved and applied");
            }
            // The password containing ';' is wrapped in braces, so ';Database=rec' stays part of
            // the password instead of being read as another key.
            Assert.Equal("DSN=hrs;UID=promun;PWD={pro;Database=rec}", SecureConfigStore.GetConnectionString("hrs"));
            Assert.DoesNotContain("pro;Database=rec", await host.CreateClient().GetStringAsync("/admin/connections"));
        }
        finally
        {
            // The saved string is removed and the manager repointed, so later tests on the shared
            // host open the usual database.
            SecureConfigStore.DeleteConnectionString("hrs");
            connections.UpdateConnectionString("hrs", StandInDb.ConnectionString("hrs"));
        }
    }

    [Fact]
    public async Task Certificates_page_shows_the_days_the_api_sends()
    {
        // Runs the program's entry point in-process with --bootstrap-cert, which must exit with 0,
        // before the API is asked how many days the certificate has left.
        Assert.Equal(0, typeof(Program).Assembly.EntryPoint!.Invoke(null, [new[] { "--bootstrap-cert" }]));
        var days = (await host.CreateClient().GetFromJsonAsync<JsonElement>("/admin/api/certificates")).GetProperty("daysRemaining").GetInt32();
        // A plain HttpClient fetches the page over the host's loopback address rather than through
        // the in-memory test client.
        using var browser = new HttpClient();
        Assert.Contains($"valid {days}d", await browser.GetStringAsync(host.LoopbackBaseUri + "admin/certificates"));
    }

    [Fact]
    public async Task Endpoints_page_saves_its_ports_through_the_api()
    {
        // The written file is deleted in the finally block so the new port does not outlive the
        // test.
        var file = Path.Combine(AppContext.BaseDirectory, "appsettings.Production.json");
        try
        {
            await using var page = await AdminCircuit.OpenAsync(host, "/admin/endpoints", host.LoopbackBaseUri);
            await page.ChangeAsync("HTTPS port", "7005");
            await page.ClickAsync("Save");
            await page.WaitForTextAsync("Endpoints saved to appsettings.Production.json");
            var endpoints = JsonNode.Parse(File.ReadAllText(file))!["Kestrel"]!["Endpoints"]!;
            Assert.Equal(("http://127.0.0.1:7000", "https://0.0.0.0:7005"), ((string?)endpoints["Http"]!["Url"], (string?)endpoints["Https"]!["Url"]));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public async Task Outbox_message_is_listed_retried_marked_done_and_deleted_on_its_page()
    {
        using var rec = StandInDb.Open("rec");
        // Clear of the MAX(id) + 1 the other writers take, and at the top of the page's newest-first list.
        var id = rec.ExecuteScalar<int>("SELECT COALESCE(MAX(id), 0) + 500 FROM PUB.outbox_messages");
        // A unique correlation id is how each click finds the row and how the listing is checked.
        var correlation = "admin-test-" + Guid.NewGuid();
        // The ? markers are filled by position, so the anonymous object's properties must stay in
        // column order. The row starts as Failed with three retries and an error text.
        rec.Execute("INSERT INTO PUB.outbox_messages (id, event_id, correlation_id, event_type, payload, message_status, created_at, retry_count, error_message) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
            new { id, e = Guid.NewGuid().ToString(), correlation, t = "Admin.Test", p = "{}", s = "Failed", c = DateTime.Now, r = 3, m = "boom" });
        Assert.Contains(correlation, await host.CreateClient().GetStringAsync("/admin/outbox/messages"));

        // Each step on a freshly opened page, as an operator would find the row.
        await using (var page = await AdminCircuit.OpenAsync(host, "/admin/outbox/messages"))
        {
            await page.ClickAsync("Retry", correlation);
            await page.WaitForTextAsync($"Message {id} reset to pending for retry");
        }
        // Retry both resets the status to Pending and clears the retry count to 0.
        Assert.Equal(("Pending", 0), rec.QuerySingle<(string, int)>("SELECT message_status, retry_count FROM PUB.outbox_messages WHERE id = ?", new { id }));

        await using (var page = await AdminCircuit.OpenAsync(host, "/admin/outbox/messages"))
        {
            await page.ClickAsync("Mark Done", correlation);
            await page.WaitForTextAsync($"Message {id} marked as processed");
        }
        Assert.Equal("Processed", rec.ExecuteScalar<string>("SELECT message_status FROM PUB.outbox_messages WHERE id = ?", new { id }));

        await using (var page = await AdminCircuit.OpenAsync(host, "/admin/outbox/messages"))
        {
            await page.ClickAsync("Delete", correlation);
            // The second Delete is the confirmation, found by its text naming the message id and
            // the rec database.
            await page.ClickAsync("Delete", $"delete message ID {id} from rec");
            await page.WaitForTextAsync($"Message {id} deleted");
        }
        Assert.Equal(0, rec.ExecuteScalar<int>("SELECT COUNT(*) FROM PUB.outbox_messages WHERE id = ?", new { id }));
    }

    [Fact]
    public async Task Site_values_are_kept_on_the_host_and_built_into_the_seed_program()
    {
        var store = host.Services.GetRequiredService<ParameterOverrideStore>();
        // The overrides in place before the test are saved back in the finally block.
        var before = await store.LoadAsync();
        try
        {
            IReadOnlyList<ParameterOverride> values = [new("MUN535-ZZRESID", "E", false), new("MUN535-ZZWARNCONS", "PP", true)];
            await store.SaveAsync(values);
            Assert.Equal(values, await store.LoadAsync());

            // Each override appears in the generated program as a RUN seedParm call with its key,
            // an empty second argument and its value.
            var program = PromunParameterSeedScript.Build("the admin tests", values);
            Assert.Contains("RUN seedParm(\"MUN535-ZZRESID\", \"\", \"E\",", program);
            Assert.Contains("RUN seedParm(\"MUN535-ZZWARNCONS\", \"\", \"PP\",", program);
            // The same ZZWARNCONS value with its flag false instead of true gives exactly one
            // result from the validator.
            Assert.Single(ParameterOverrideValidator.Validate([new("MUN535-ZZWARNCONS", "PP", false)], null));
        }
        finally { await store.SaveAsync(before); }
    }

    [Fact]
    public void Log_viewer_reads_the_service_log_filtered_by_level()
    {
        var viewer = host.Services.GetRequiredService<GrpcLogViewerService>();
        // Uses the first log file listed; Assert.Single fails when there is none.
        var file = Assert.Single(viewer.GetFiles().Take(1));
        // At most 5 INFO entries are requested with no text filter. At least one must come back,
        // and every entry must be INFO.
        var entries = viewer.Read(file.FileName, "INFO", "", 5);
        Assert.InRange(entries.Count, 1, 5);
        Assert.All(entries, e => Assert.Equal("INFO", e.Level));
        // A name that climbs out of the log folder to appsettings.json is answered with
        // FileNotFoundException.
        Assert.Throws<FileNotFoundException>(() => viewer.Read("../appsettings.json", "", "", 5));
    }

    /// <summary>
    /// Reads the row straight from sdk_configs on a fresh connection; ExecuteScalar gives null when
    /// there is no row.
    /// </summary>
    static string? StoredValue(string key)
    {
        using var promun = StandInDb.Open("promun");
        return promun.ExecuteScalar<string>("SELECT config_value FROM PUB.sdk_configs WHERE config_key = ?", new { key });
    }
}
