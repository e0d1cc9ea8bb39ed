/*
 * Holds the three telemetry flags read from an agent feature file.
 */
namespace Telvonex.Observability;
public sealed record AgentTelemetryFeatures(bool Metrics, bool Traces, bool Logs);
