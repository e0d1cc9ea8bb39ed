using System;
using System.Collections.Concurrent;
using System.Diagnostics.Tracing;
using System.Globalization;

namespace Telvonex.Observability;

/// <summary>
/// Watches the OpenTelemetry exporter's own event stream and reports export
/// failures, which otherwise do not surface at a usable level.
///
/// What this adds is the collection edge's replies, which say which side
/// ended export - 401/403 from the gateway (this machine's client token is
/// wrong or stale), StatusCode=Unavailable or connection refused (the
/// collector is down). Without it, a broken machine is visibly
/// indistinguishable from a quiet one.
///
/// Events are throttled per event name: a dead collector retries forever, and
/// the same line once per quiet period says everything the next line would.
/// </summary>
public sealed class TelvonexExportFailureListener : EventListener
{
    public const string ExporterEventSource = "OpenTelemetry-Exporter-OpenTelemetryProtocol";

    /// <summary>
    /// Longer exporter messages are cut to this many characters, with "..." added after the cut.
    /// </summary>
    const int MaxMessageLength = 400;

    Action<string>? _report;
    readonly TimeSpan _quietPeriod;
    readonly ConcurrentDictionary<string, DateTimeOffset> _lastReported = new(StringComparer.Ordinal);
    Func<DateTimeOffset> _clock = () => DateTimeOffset.UtcNow;

    /// <param name="report">Receives one condensed line per throttled event.</param>
    /// <param name="quietPeriod">Minimum gap between reports of the same event.</param>
    /// <param name="clock">Test seam; defaults to <see cref="DateTimeOffset.UtcNow"/>.</param>
    public TelvonexExportFailureListener(
        Action<string> report,
        TimeSpan? quietPeriod = null,
        Func<DateTimeOffset>? clock = null)
    {
        _report = report ?? throw new ArgumentNullException(nameof(report));
        _quietPeriod = quietPeriod ?? TimeSpan.FromMinutes(10);
        if (clock is not null)
        {
            _clock = clock;
        }
    }

    protected override void OnEventSourceCreated(EventSource eventSource)
    {
        if (eventSource.Name == ExporterEventSource)
        {
            EnableEvents(eventSource, EventLevel.Warning);
        }
    }

    protected override void OnEventWritten(EventWrittenEventArgs eventData)
    {
        // Read once, so a concurrent Dispose cannot null the field between the check and the call.
        var report = _report;
        if (report is null
            || eventData.EventSource.Name != ExporterEventSource
            || eventData.Level > EventLevel.Warning)
        {
            return;
        }

        try
        {
            // The throttle key is the event name, falling back to the numeric id, so distinct
            // failures throttle independently.
            var key = eventData.EventName ?? eventData.EventId.ToString(CultureInfo.InvariantCulture);
            var now = _clock();
            // Check and write are not atomic, so two threads hitting the same key at once can both
            // report; the throttle is best-effort.
            if (_lastReported.TryGetValue(key, out var last) && now - last < _quietPeriod)
            {
                return;
            }

            // With the default 10 minutes, a failure at 12:00 and its retries at 12:01-12:09 give
            // one line; the next is reported at 12:10 or later.
            _lastReported[key] = now;
            report(Describe(eventData));
        }
        catch
        {
            // This is diagnostics for the diagnostics; it must never throw into
            // the exporter's own failure path.
        }
    }

    /// <summary>
    /// The event message with the template's placeholders filled in, and the
    /// logged request/response block and stack trace cut off.
    /// </summary>
    public static string Describe(EventWrittenEventArgs eventData)
    {
        string message;
        try
        {
            // Payload fills the template's {0}, {1} placeholders positionally; a template that
            // expects more arguments than the payload has throws FormatException.
            message = eventData.Message is null
                ? eventData.EventName ?? "export failed"
                : string.Format(CultureInfo.InvariantCulture, eventData.Message, eventData.Payload?.ToArray() ?? Array.Empty<object?>());
        }
        catch (FormatException)
        {
            message = eventData.EventName ?? "export failed";
        }

        return Condense(message);
    }

    public static string Condense(string message)
    {
        // Everything from "Response: " up to "Exception: " is dropped, and if there is no
        // exception marker the whole tail goes.
        var response = message.IndexOf("Response: ", StringComparison.Ordinal);
        if (response >= 0)
        {
            var exception = message.IndexOf("Exception: ", response, StringComparison.Ordinal);
            message = message[..response] + (exception >= 0 ? message[exception..] : string.Empty);
        }

        // Cut at the first stack frame, whatever platform's line endings the
        // exception text happens to carry.
        var frame = message.IndexOf("\n   at ", StringComparison.Ordinal);
        // The "\n" search already matches inside "\r\n", so this fallback runs only when the first
        // search found nothing.
        if (frame < 0)
        {
            frame = message.IndexOf("\r\n   at ", StringComparison.Ordinal);
        }
        if (frame >= 0)
        {
            message = message[..frame];
        }

        // Line breaks become spaces so the report stays a single log line.
        message = message.Replace("\r", " ").Replace("\n", " ").Trim();
        if (message.Length > MaxMessageLength)
        {
            message = message[..MaxMessageLength] + "...";
        }

        // Any "401" or "403" in the text triggers the hint, including digits that are not a status
        // code.
        if (message.Contains("401") || message.Contains("403"))
        {
            // The gateway said no before traffic reached anything behind it;
            // the client ID/secret pair in the observability settings is what
            // authenticates every export.
            message += " - the gateway refused this machine's client token: check AccessClientId/AccessClientSecret in the observability settings (a truncated secret does exactly this).";
        }

        return "Telemetry export failed: " + message;
    }

    public override void Dispose()
    {
        // After this, events already in flight are dropped by the null check in OnEventWritten.
        _report = null;
        base.Dispose();
    }
}
