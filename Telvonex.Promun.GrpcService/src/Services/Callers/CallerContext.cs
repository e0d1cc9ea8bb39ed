namespace Telvonex.Dalrofen.GrpcService.Services.Callers;

/// <summary>
/// The resolved caller for the call being handled. The interceptor sets it;
/// services read it through <see cref="ICallerContext"/>.
/// </summary>
public sealed class CallerContext : ICallerContext
{
    /// <summary>
    /// Settable here for the interceptor; ICallerContext exposes only the getter.
    /// </summary>
    public ResolvedCaller? Current { get; set; }
}
