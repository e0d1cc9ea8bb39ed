/*
 * Contract for checking whether a numeric balance type exists.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

public interface IBalanceTypeValidator
{
    Task<bool> BalanceTypeExistsAsync(int bmfType, CancellationToken cancellationToken = default);
}
