/*
 * One asynchronous request-to-response operation; TRequest is contravariant, as the in modifier
 * marks.
 */
namespace Telvonex.Dalrofen.Shared.Handlers;

public interface IHandler<in TRequest, TResponse>
{
    Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken = default);
}
