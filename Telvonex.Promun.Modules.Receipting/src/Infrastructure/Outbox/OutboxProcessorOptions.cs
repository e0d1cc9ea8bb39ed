namespace Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;

/// <summary>Outbox processor settings (section Promun:Outbox; read at startup).</summary>
public class OutboxProcessorOptions
{
    public const string SectionName = "Promun:Outbox";
    public bool Enabled { get; set; } = true;
    public int PollingIntervalSeconds { get; set; } = 5;
    public int BatchSize { get; set; } = 50;
    public int MaxRetries { get; set; } = 3;
    /// <summary>Databases whose outbox_messages the processor watches; receipts queue in rec.</summary>
    public List<string> EnabledDatabases { get; set; } = new() { "rec" };
}
