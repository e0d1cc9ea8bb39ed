namespace Telvonex.Dalrofen.GrpcService.Services.Callers;

/// <summary>
/// Who a write is being posted as: one Dalrofen point of sale and operator per
/// connected application.
/// </summary>
public sealed record ResolvedCaller(string Name, int MachineNumber, string OperatorCode);
