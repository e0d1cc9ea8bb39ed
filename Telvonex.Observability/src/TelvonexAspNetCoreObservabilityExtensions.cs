using Telvonex.Observability.Hosting;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using OpenTelemetry;
using OpenTelemetry.Instrumentation.AspNetCore;
using OpenTelemetry.Instrumentation.EntityFrameworkCore;
using OpenTelemetry.Metrics;
using OpenTelemetry.Trace;

namespace Telvonex.Observability;

/// <summary>
/// Extension methods for adding Telvonex observability to ASP.NET Core applications.
/// Extends the base OpenTelemetry integration with ASP.NET Core instrumentation,
/// optional Entity Framework Core tracing and an optional Prometheus endpoint.
/// </summary>
public static class TelvonexAspNetCoreObservabilityExtensions
{
    /// <summary>
    /// Registers full observability for an ASP.NET Core application, including
    /// ASP.NET Core tracing and metrics instrumentation.
    /// </summary>
    /// <param name="builder">The WebApplicationBuilder to extend.</param>
    /// <param name="configure">Optional delegate to configure Telvonex observability options.</param>
    /// <returns>The OpenTelemetryBuilder for further customization.</returns>
    public static OpenTelemetryBuilder AddTelvonexAspNetCoreObservability(
        this WebApplicationBuilder builder,
        Action<TelvonexObservabilityOptions>? configure = null)
    {
        var otelBuilder = builder.AddTelvonexObservability(configure);

        // Reads the options instance that AddTelvonexObservability left in the service collection, so
        // the checks below see the same values without building a provider. Last is used because a
        // later registration wins at resolve time; a factory-based registration has no
        // ImplementationInstance and throws here.
        var options = builder.Services
            .Last(d => d.ServiceType == typeof(TelvonexObservabilityOptions))
            .ImplementationInstance as TelvonexObservabilityOptions
            ?? throw new InvalidOperationException("Telvonex observability options were not registered.");

        // When observability is disabled, no ASP.NET Core or Entity Framework instrumentation is
        // added.
        if (!options.Enabled)
            return otelBuilder;

        if (options.TracesEnabled)
        {
            otelBuilder.WithTracing(tracing =>
            {
                tracing.AddAspNetCoreInstrumentation(instrumentation =>
                {
                    instrumentation.RecordException = true;
                    // Health, liveness and Prometheus scrape requests arrive often and carry no
                    // user work, so they produce no spans. StartsWithSegments matches whole
                    // segments: "/health/ready" is skipped, "/healthz" is traced.
                    instrumentation.Filter = context =>
                        !context.Request.Path.StartsWithSegments("/health")
                        && !context.Request.Path.StartsWithSegments("/alive")
                        && !context.Request.Path.StartsWithSegments(options.PrometheusPath);
                });

                if (options.EntityFrameworkInstrumentationEnabled)
                    tracing.AddEntityFrameworkCoreInstrumentation();
            });
        }

        if (options.MetricsEnabled)
        {
            otelBuilder.WithMetrics(metrics => {
                metrics.AddAspNetCoreInstrumentation();
                // The exporter is registered only when metrics are on;
                // MapTelvonexObservabilityEndpoints checks the same three flags so the endpoint is
                // never mapped without an exporter behind it.
                if (options.PrometheusEndpointEnabled)
                    metrics.AddPrometheusExporter();
            });
        }

        return otelBuilder;
    }

    /// <summary>
    /// Maps the Prometheus scraping endpoint if Prometheus export is enabled.
    /// </summary>
    /// <param name="app">The WebApplication to configure.</param>
    /// <returns>The WebApplication for chaining.</returns>
    public static WebApplication MapTelvonexObservabilityEndpoints(this WebApplication app)
    {
        var options = app.Services.GetRequiredService<TelvonexObservabilityOptions>();

        if (options is { Enabled: true, MetricsEnabled: true, PrometheusEndpointEnabled: true })
        {
            app.MapPrometheusScrapingEndpoint(options.PrometheusPath);
        }

        return app;
    }
}
