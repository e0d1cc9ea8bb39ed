/*
 * Runs against the real Program through the shared host collection. It checks the health
 * endpoints, the certificate that a --bootstrap-cert run writes, and that the endpoint settings
 * API refuses an out-of-range port without changing what is stored.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Xunit;

namespace Telvonex.Promun.Tests.Host;

/// <summary>/health, /health/schema and /admin/api on the real Program.</summary>
[Collection("host")]
public class AdminEndpointTests(HostFactory host)
{
    [Fact]
    public async Task Health_answers_healthy_and_schema_checks_run()
    {
        var client = host.CreateClient();
        var health = await client.GetFromJsonAsync<JsonElement>("/health");
        Assert.Equal("healthy", health.GetProperty("status").GetString());

        var schema = await client.GetAsync("/health/schema");
        Assert.Contains(schema.StatusCode, new[] { HttpStatusCode.OK, HttpStatusCode.ServiceUnavailable });
        Assert.False(string.IsNullOrEmpty(await schema.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task Certificates_report_the_pfx_that_bootstrap_cert_writes()
    {
        // The CLI verb runs through Main, as the installer starts it.
        var exit = typeof(Program).Assembly.EntryPoint!.Invoke(null, [new[] { "--bootstrap-cert" }]);
        Assert.Equal(0, exit);

        var client = host.CreateClient();
        var cert = await client.GetFromJsonAsync<JsonElement>("/admin/api/certificates");
        Assert.True(cert.GetProperty("exists").GetBoolean());
        // 40 characters is a hex SHA-1 thumbprint, and more than 300 days remaining shows a
        // freshly issued certificate.
        Assert.Equal(40, cert.GetProperty("thumbprint").GetString()!.Length);
        Assert.True(cert.GetProperty("daysRemaining").GetInt32() > 300);

        var cer = await client.GetAsync("/admin/api/certificates/public.cer");
        Assert.Equal("application/pkix-cert", cer.Content.Headers.ContentType!.MediaType);
    }

    [Fact]
    public async Task Endpoint_update_refuses_a_port_outside_its_range()
    {
        var client = host.CreateClient();
        // httpPort 8080 lies outside 7000-7009, so the whole update is refused with 400. The read
        // that follows shows HTTP still on port 7000, so nothing from the request was applied.
        var refused = await client.PostAsJsonAsync("/admin/api/endpoints", new { httpPort = 8080, httpsPort = 7001 });
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("7000-7009", await refused.Content.ReadAsStringAsync());

        var current = await client.GetFromJsonAsync<JsonElement>("/admin/api/endpoints");
        Assert.Equal("http://127.0.0.1:7000", current.GetProperty("http").GetString());
    }
}
