using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;

namespace Telvonex.Dalrofen.Modules.Debtors.Services;

/// <summary>
/// Service for calculating age analysis (aging buckets)
/// </summary>
internal interface IAgeAnalysisCalculator
{
    /// <summary>
    /// The defaults "Y" and 0 apply when a caller passes no period mode or slot offset; the batch
    /// processor passes its own slotOffset.
    /// </summary>
    AgeAnalysis CalculateAgeAnalysis(
        List<BalanceRecord> balanceRecords,
        List<BalanceType> balanceTypes,
        string monthlyOrYearly = "Y",
        int slotOffset = 0);
}
