/*
 * Totals an account's balance records and current transactions into a statement summary of
 * brought-forward amount, charges, payments, arrears, interest, collection charges and total due.
 */
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

internal class BalanceCalculator : IBalanceCalculator
{
  private readonly ILogger<BalanceCalculator> _logger;

  public BalanceCalculator(ILogger<BalanceCalculator> logger)
  {
    _logger = logger ?? throw new ArgumentNullException(nameof(logger));
  }

  /// <summary>
  /// Splits transactions by sign: positive amounts count as charges, zero or negative amounts as
  /// payments, stored as positive.
  /// </summary>
  public BalanceSummary CalculateBalanceSummary(List<BalanceRecord> balanceRecords, List<TransactionLine> transactions)
  {
    decimal brought = 0;
    decimal balances = 0;
    decimal interest = 0;
    decimal collection = 0;
    foreach (var br in balanceRecords)
    {
      brought += br.BroughtForwardBalance;
      foreach (var b in br.Balances) balances += b;
      foreach (var i in br.Interest) interest += i;
      foreach (var c in br.Collection) collection += c;
    }
    decimal currentCharges = 0;
    decimal paymentsReceived = 0;
    foreach (var transaction in transactions)
    {
      if (transaction.Amount > 0m) currentCharges += transaction.Amount;
      else paymentsReceived -= transaction.Amount;
    }
    // Arrears is the balance beyond current charges, floored at zero; balances 500 and charges 700
    // give 0, balances 900 and charges 700 give 200.
    var arrears = Math.Max(0m, balances - currentCharges);
    // TotalDue leaves out BroughtForward and payments received.
    var total = balances + interest + collection;
    return new BalanceSummary
    {
      BroughtForward = brought,
      CurrentCharges = currentCharges,
      PaymentsReceived = paymentsReceived,
      Arrears = arrears,
      Interest = interest,
      CollectionCharges = collection,
      TotalDue = total
    };
  }
}
