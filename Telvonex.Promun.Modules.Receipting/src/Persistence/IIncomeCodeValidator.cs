/*
 * Contract for checking whether an income code exists, keyed by its string value.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

public interface IIncomeCodeValidator
{
    Task<bool> IncomeCodeExistsAsync(string incomeCode, CancellationToken cancellationToken = default);
}
