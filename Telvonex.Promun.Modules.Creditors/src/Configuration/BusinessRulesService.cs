using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Creditors.Configuration;

/// <summary>
/// Reads the Creditors rules once per scope from the database configuration (sdk config keys
/// ConfigKey.Creditors.*, with appsettings overrides and the Creditors appsettings section as fallback).
/// </summary>
internal class BusinessRulesService : IBusinessRulesService
{
    private readonly Lazy<CreditorsBusinessLogic> _rules;

    public BusinessRulesService(IDatabaseConfigurationService configurationService)
    {
        ArgumentNullException.ThrowIfNull(configurationService);
        _rules = new Lazy<CreditorsBusinessLogic>(() => configurationService
            .GetConfigurationAsync<CreditorsBusinessLogic>(ModuleName.Creditors).GetAwaiter().GetResult());
    }

    public bool AutoGenerateBatchNumbers => _rules.Value.AutoGenerateBatchNumbers;
    public bool EnablePurchaseOrderIntegration => _rules.Value.EnablePurchaseOrderIntegration;
    public bool ProhibitFutureInvoiceDates => _rules.Value.ProhibitFutureInvoiceDates;
    public bool OrderAmountToleranceEnabled => _rules.Value.OrderAmountTolerance.Enabled;
    public decimal OrderAmountToleranceMaxDifference => _rules.Value.OrderAmountTolerance.MaxDifference;
    public bool OrderAmountToleranceAuthorizationRequired => _rules.Value.OrderAmountTolerance.AuthorizationRequired;
}
