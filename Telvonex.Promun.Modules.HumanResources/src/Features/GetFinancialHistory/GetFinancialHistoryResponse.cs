/*
 * Wraps the financial history records returned for one history query.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialHistory;

internal record GetFinancialHistoryResponse(List<FinancialHistory> HistoryRecords);
