namespace Telvonex.Dalrofen.GrpcService.Services.Callers;

/// <summary>
/// The caller resolved from the API key on the call in flight, if there was one.
/// </summary>
public interface ICallerContext
{
    /// <summary>
    /// Null when the call presented no recognised key.
    /// </summary>
    ResolvedCaller? Current { get; }
}
