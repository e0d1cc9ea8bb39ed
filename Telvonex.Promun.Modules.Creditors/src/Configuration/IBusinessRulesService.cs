/*
 * Read-only creditors rule switches and the order amount tolerance limit, exposed to the module's
 * code with no way to change them.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Configuration;

/// <summary>
/// Creditors business rules (the ConfigKey.Creditors.* settings).
/// </summary>
internal interface IBusinessRulesService
{
    bool AutoGenerateBatchNumbers { get; }
    bool EnablePurchaseOrderIntegration { get; }
    bool ProhibitFutureInvoiceDates { get; }
    bool OrderAmountToleranceEnabled { get; }
    decimal OrderAmountToleranceMaxDifference { get; }
    bool OrderAmountToleranceAuthorizationRequired { get; }
}
