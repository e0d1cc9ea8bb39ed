using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.Shared.Configuration;

namespace Telvonex.Dalrofen.Modules.Receipting.Configuration;

/// <summary>The receipting rules of this installation, read synchronously from a cached snapshot.</summary>
public interface IBusinessRulesService
{
    /// <summary>Promun:Receipting:MachineNumber; null when unset.</summary>
    int? MachineNumber { get; }
    /// <summary>Promun:Receipting:OperatorCode; null when unset.</summary>
    string? OperatorCode { get; }
    /// <summary>Whether a non-base tender is permitted (incparm MULTICUR).</summary>
    bool IsMultiCurrencyEnabled { get; }
    /// <summary>The debtors base currency; null when it cannot be read.</summary>
    string? DefaultCurrencyCode { get; }
    /// <summary>"PriorityList" or "Ratio"; never null.</summary>
    string AutoAllocationMethod { get; }
}

/// <summary>
/// Snapshot of the Receipting configuration (appsettings merged with sdk_configs) and of the site's
/// currency context, refreshed when older than a minute.
/// </summary>
internal sealed class BusinessRulesService : IBusinessRulesService
{
    private static readonly TimeSpan Ttl = TimeSpan.FromSeconds(60);
    private readonly IDatabaseConfigurationService _configuration;
    private readonly IServiceScopeFactory _scopes;
    private readonly IOptions<PromunOptions> _options;
    private readonly ILogger<BusinessRulesService> _logger;
    private readonly object _lock = new();
    private (ReceiptingBusinessLogic Rules, DebtorsCurrencyContext? Currency, DateTime At)? _snapshot;

    public BusinessRulesService(IDatabaseConfigurationService configuration, IServiceScopeFactory scopes,
        IOptions<PromunOptions> options, ILogger<BusinessRulesService> logger)
    {
        _configuration = configuration;
        _scopes = scopes;
        _options = options;
        _logger = logger;
    }

    public int? MachineNumber => Current.Rules.MachineNumber;
    public string? OperatorCode => Current.Rules.OperatorCode;
    public bool IsMultiCurrencyEnabled => Current.Currency?.MultiCurrencyPostingEnabled ?? false;
    public string? DefaultCurrencyCode => Current.Currency?.DebtorsBaseCurrency;
    public string AutoAllocationMethod => Current.Rules.AutoAllocation?.Method ?? "PriorityList";

    private (ReceiptingBusinessLogic Rules, DebtorsCurrencyContext? Currency, DateTime At) Current
    {
        get
        {
            lock (_lock)
            {
                if (_snapshot is { } s && DateTime.UtcNow - s.At < Ttl) return s;
                var snapshot = (Load(), LoadCurrency(), DateTime.UtcNow);
                _snapshot = snapshot;
                return snapshot;
            }
        }
    }

    private ReceiptingBusinessLogic Load()
    {
        try
        {
            return Task.Run(() => _configuration.GetConfigurationAsync<ReceiptingBusinessLogic>(ModuleName.Receipting))
                .GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "Receipting configuration could not be read from the database; using appsettings");
            return _options.Value.Receipting ?? new ReceiptingBusinessLogic();
        }
    }

    private DebtorsCurrencyContext? LoadCurrency()
    {
        try
        {
            // The currency provider works on scoped connections, so it is resolved in a scope of its own.
            return Task.Run(async () =>
            {
                using var scope = _scopes.CreateScope();
                return await scope.ServiceProvider.GetRequiredService<IDebtorsCurrencyContextProvider>().GetAsync();
            }).GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, "The debtors currency context could not be read");
            return null;
        }
    }
}
