/*
 * Turns resolved settings into OpenTelemetry tracing, logging and metrics on a host builder.
 * AddTelvonexObservability resolves and validates the options, switches off the signals that
 * cannot leave the process when not exporting, and registers the options and the status hosted
 * service. It then adds each enabled signal, and every OTLP exporter is set up through Configure.
 * The options instance is changed before it is registered, so the status service reads the
 * adjusted flags.
 */
using System.Diagnostics.Metrics;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Logs;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;

namespace Telvonex.Observability;

public static class TelvonexObservabilityExtensions
{
    /// <summary>
    /// Wires Telvonex observability into <paramref name="builder"/>.
    /// </summary>
    public static OpenTelemetryBuilder AddTelvonexObservability(
        this IHostApplicationBuilder builder,
        Action<TelvonexObservabilityOptions>? configure = null)
    {
        var options = TelvonexObservabilityResolver.Resolve(
            builder.Configuration,
            product: string.Empty,
            builder.Environment.ApplicationName,
            builder.Environment.EnvironmentName,
            configure);
        // Validate throws before anything is registered, so a bad setting stops startup with no
        // partial wiring left behind.
        Validate(options);
        if (!options.Exporting)
        {
            // Nothing leaves the process when not exporting. A local Prometheus
            // endpoint remains available when configuration explicitly asks for it.
            options.TracesEnabled = false;
            options.LogsEnabled = false;
            // This can only turn metrics off, never on. For example, with MetricsEnabled, Enabled
            // and PrometheusEndpointEnabled set to true, true and false, the result is false.
            options.MetricsEnabled &= options.Enabled && options.PrometheusEndpointEnabled;
        }

        builder.Services.AddSingleton(options);
        builder.Services.AddHostedService<TelvonexObservabilityStatusService>();

        var otel = builder.Services.AddOpenTelemetry()
            .ConfigureResource(resource => resource.AddAttributes(TelvonexObservabilityResolver.ResourceAttributes(options)));
        // When disabled, the resource attributes are still configured, but no signal pipeline is
        // added.
        if (!options.Enabled)
        {
            return otel;
        }

        if (options.TracesEnabled)
        {
            otel.WithTracing(tracing =>
            {
                // Child spans follow their parent's decision. Root spans are kept at the
                // configured ratio, so 0.25 keeps about a quarter of new traces, while Development
                // keeps every trace.
                tracing.SetSampler(new ParentBasedSampler(
                    new TraceIdRatioBasedSampler(builder.Environment.IsDevelopment() ? 1 : options.TraceSampleRatio)));
                tracing.AddHttpClientInstrumentation();
                foreach (var name in options.ActivitySources)
                {
                    tracing.AddSource(name);
                }

                tracing.AddOtlpExporter(exporter => Configure(exporter, options, "traces"));
            });
        }

        if (options.LogsEnabled)
        {
            otel.WithLogging(logging => logging.AddOtlpExporter(
                exporter => Configure(exporter, options, "logs")),
                logging =>
                {
                    logging.IncludeFormattedMessage = options.LogsIncludeFormattedMessage;
                    logging.IncludeScopes = options.LogsIncludeScopes;
                });
        }

        if (options.MetricsEnabled)
        {
            otel.WithMetrics(metrics =>
            {
                metrics.AddHttpClientInstrumentation()
                    .AddRuntimeInstrumentation();
                foreach (var name in options.Meters)
                {
                    metrics.AddMeter(name);
                }

                // Metrics can reach this point without exporting only in the explicit Prometheus
                // case, and then no OTLP exporter is attached.
                if (options.Exporting)
                {
                    metrics.AddOtlpExporter((exporter, reader) =>
                    {
                        Configure(exporter, options, "metrics");
                        // The setting is in seconds and the reader takes milliseconds, so 60
                        // becomes 60000. Validate keeps the minimum at 5000.
                        reader.PeriodicExportingMetricReaderOptions.ExportIntervalMilliseconds =
                            options.MetricExportIntervalSeconds * 1000;
                        // With cumulative temporality, each export carries running totals since
                        // start rather than per-interval deltas.
                        reader.TemporalityPreference = MetricReaderTemporalityPreference.Cumulative;
                    });
                }
            });
        }

        return otel;
    }

    private static void Configure(OtlpExporterOptions exporter, TelvonexObservabilityOptions options, string signal)
    {
        // Every signal uses HTTP protobuf and gets its own endpoint, chosen by the signal name
        // passed in.
        exporter.Protocol = OtlpExportProtocol.HttpProtobuf;
        exporter.Endpoint = TelvonexObservabilityResolver.SignalEndpoint(options, signal);
        var headers = TelvonexObservabilityResolver.Headers(options);
        // Headers are assigned only when at least one exists, so an empty set leaves the
        // exporter's own header setting untouched. A set of {a=1, b=2} becomes "a=1,b=2".
        if (headers.Count > 0)
        {
            // OTEL_EXPORTER_OTLP_HEADERS grammar: comma-separated k=v pairs.
            exporter.Headers = string.Join(",", headers.Select(header => header.Key + "=" + header.Value));
        }
    }

    private static void Validate(TelvonexObservabilityOptions options)
    {
        if (string.IsNullOrWhiteSpace(options.ServiceName))
        {
            throw new InvalidOperationException("TelvonexObservability:ServiceName is required.");
        }

        if (string.IsNullOrWhiteSpace(options.Product))
        {
            throw new InvalidOperationException("TelvonexObservability:Product is required.");
        }

        if (options.TraceSampleRatio is < 0 or > 1)
        {
            throw new InvalidOperationException("TelvonexObservability:TraceSampleRatio must be between 0 and 1.");
        }

        // Relative or malformed endpoints are rejected here, at startup, rather than when the
        // first export is attempted.
        if (!Uri.TryCreate(options.Endpoint, UriKind.Absolute, out _))
        {
            throw new InvalidOperationException("TelvonexObservability:Endpoint must be an absolute URI.");
        }

        if (options.MetricExportIntervalSeconds < 5)
        {
            throw new InvalidOperationException("TelvonexObservability:MetricExportIntervalSeconds must be at least 5.");
        }

        if (!options.PrometheusPath.StartsWith('/'))
        {
            throw new InvalidOperationException("TelvonexObservability:PrometheusPath must start with '/'.");
        }
    }
}
