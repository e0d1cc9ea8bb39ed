// Stand-in for the Serilog.Sinks.EventLog package, which the package registry here does not serve.
// It offers only the WriteTo.EventLog(...) overload Program.cs calls: on Windows each event goes to the
// Windows event log through System.Diagnostics.EventLog; elsewhere there is no event log and the sink drops it.
using System.Diagnostics;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;

namespace Serilog;

public static class LoggerConfigurationEventLogExtensions
{
    public static LoggerConfiguration EventLog(
        this LoggerSinkConfiguration sinkConfiguration,
        string source,
        string logName = "Application",
        string machineName = ".",
        bool manageEventSource = false,
        string outputTemplate = "{Message}{NewLine}{Exception}",
        IFormatProvider? formatProvider = null,
        LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum)
    {
        var sink = new EventLogSink(source, logName, machineName, manageEventSource,
            new MessageTemplateTextFormatter(outputTemplate, formatProvider));
        return sinkConfiguration.Sink(sink, restrictedToMinimumLevel);
    }

    private sealed class EventLogSink(string source, string logName, string machineName, bool manageEventSource,
        MessageTemplateTextFormatter formatter) : ILogEventSink
    {
        private bool _sourceChecked;

        public void Emit(LogEvent logEvent)
        {
            if (!OperatingSystem.IsWindows()) return;
            if (manageEventSource && !_sourceChecked)
            {
                if (!System.Diagnostics.EventLog.SourceExists(source, machineName))
                    System.Diagnostics.EventLog.CreateEventSource(new EventSourceCreationData(source, logName) { MachineName = machineName });
                _sourceChecked = true;
            }
            using var text = new StringWriter();
            formatter.Format(logEvent, text);
            var type = logEvent.Level switch
            {
                LogEventLevel.Error or LogEventLevel.Fatal => EventLogEntryType.Error,
                LogEventLevel.Warning => EventLogEntryType.Warning,
                _ => EventLogEntryType.Information,
            };
            using var log = new System.Diagnostics.EventLog(logName, machineName, source);
            log.WriteEntry(text.ToString(), type);
        }
    }
}
