namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

/// <summary>Stored upper-case in saga_execution_log.saga_status.</summary>
internal enum SagaStatus { Running, Completed, Compensating, Compensated, Failed }
