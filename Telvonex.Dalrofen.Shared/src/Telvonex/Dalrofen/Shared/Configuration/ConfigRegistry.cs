/*
 * Holds the static list of known settings and indexes it by key. Each entry is built by M or Flag
 * with a type, default and label, plus an optional range, allowed-value list or regex.
 * ConfigValidator checks stored values against these entries, GetByModule groups them by the key's
 * leading segment, and the Get*Default methods hand typed defaults to code that reads settings.
 * GetPatternHint turns a known pattern into readable text, quotes any other pattern as it stands,
 * and returns null for an unknown key or when there is no pattern.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// The known sdk_configs keys (<see cref="ConfigKey"/>) with their defaults and validation rules.
/// Defaults follow the appsettings defaults of the options classes they map onto.
/// </summary>
public static class ConfigRegistry
{
    /// <summary>
    /// Module is the key's text before its first dot, so 'Outbox.BatchSize' gives 'Outbox'; a key
    /// without a dot makes the slice throw while All is built. A non-empty ValidValues list always
    /// gives a dropdown whatever the type; otherwise the type picks the control, and a type not
    /// listed, such as String, gets a text box.
    /// </summary>
    private static ConfigMetadata M(string key, string type, string? def, string label, string? description = null,
        decimal? min = null, decimal? max = null, string[]? valid = null, string? pattern = null, bool required = false) => new()
    {
        Key = key,
        Module = key[..key.IndexOf('.')],
        Type = type,
        DefaultValue = def,
        Label = label,
        Description = description,
        IsRequired = required,
        MinValue = min,
        MaxValue = max,
        ValidValues = valid,
        ValidationPattern = pattern,
        InputType = valid is { Length: > 0 } ? InputControlType.Dropdown
            : type switch
            {
                ConfigType.Boolean => InputControlType.Toggle,
                ConfigType.Integer or ConfigType.Decimal => InputControlType.Number,
                ConfigType.DateTime => InputControlType.DatePicker,
                ConfigType.Json => InputControlType.TextArea,
                _ => InputControlType.Text
            }
    };

    /// <summary>
    /// Boolean defaults are stored as the text 'true' or 'false', which bool.TryParse reads back in
    /// GetBoolDefault and in ConfigValidator.
    /// </summary>
    private static ConfigMetadata Flag(string key, bool def, string label, string? description = null) =>
        M(key, ConfigType.Boolean, def ? "true" : "false", label, description);

    /// <summary>
    /// One address: no spaces, no second @, and at least one dot after the @.
    /// </summary>
    internal const string EmailPattern = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
    /// <summary>
    /// Four digits, then a month from 01 to 12: '202406' matches, while '202413' and '20246' do
    /// not.
    /// </summary>
    internal const string PeriodPattern = @"^\d{4}(0[1-9]|1[0-2])$";
    /// <summary>
    /// One or more addresses joined by commas, with optional spaces around each comma; a trailing
    /// comma or an empty entry fails.
    /// </summary>
    internal const string EmailListPattern = @"^[^@\s,]+@[^@\s,]+\.[^@\s,]+(\s*,\s*[^@\s,]+@[^@\s,]+\.[^@\s,]+)*$";

    /// <summary>
    /// A null default means there is no built-in value, so the Get*Default methods return their
    /// fallback. Because no entry here sets required, a blank stored value passes validation. Min
    /// and max are inclusive and apply to Integer and Decimal entries alike.
    /// </summary>
    public static IReadOnlyList<ConfigMetadata> All { get; } = new List<ConfigMetadata>
    {
        M(ConfigKey.System.Timezone, ConfigType.String, "UTC", "Timezone", "IANA timezone used for dates.", valid: CommonTimezones.All),
        M(ConfigKey.System.DebtorsRateSource, ConfigType.String, null, "Debtors rate source",
            "Override of the site's debtors rate table: P = prorates, M = munrates, C = procur; blank follows the site.", valid: ["P", "M", "C"]),
        M(ConfigKey.System.CompanyCode, ConfigType.String, null, "Company code"),
        M(ConfigKey.System.DefaultTimeoutSeconds, ConfigType.Integer, "30", "Default timeout (seconds)", min: 1, max: 3600),
        M(ConfigKey.System.StatementBatchSize, ConfigType.Integer, "5000", "Statement batch size", min: 100, max: 10000),
        M("System.DefaultCurrencyCode", ConfigType.String, "ZWG", "Default currency", valid: CommonCurrencies.All),

        Flag(ConfigKey.Performance.EnableSqlLogging, false, "Enable SQL logging"),
        M(ConfigKey.Performance.MaxConcurrentConnections, ConfigType.Integer, "10", "Max concurrent connections", min: 1, max: 1000),
        M(ConfigKey.Performance.BatchParallelism, ConfigType.Integer, null, "Batch parallelism",
            "Parallel statement batches; empty uses the processor count.", min: 1, max: 64),
        Flag(ConfigKey.Performance.EnableParallelBatchFetch, true, "Parallel batch fetch"),

        Flag(ConfigKey.Features.Modules.Debtors, true, "Debtors module"),
        Flag(ConfigKey.Features.Modules.Creditors, true, "Creditors module"),
        Flag(ConfigKey.Features.Modules.Receipting, true, "Receipting module"),
        Flag(ConfigKey.Features.Modules.HumanResources, true, "Human Resources module"),
        Flag(ConfigKey.Features.Modules.MeterReading, true, "Meter Reading module"),
        Flag(ConfigKey.Features.Modules.Analytics, true, "Analytics module"),

        M(ConfigKey.Receipting.OperatorCode, ConfigType.String, null, "Operator code"),
        M(ConfigKey.Receipting.MachineNumber, ConfigType.Integer, null, "Machine number", min: 0),
        Flag(ConfigKey.Receipting.EnableCashRoundingDown, true, "Cash rounding down"),
        Flag(ConfigKey.Receipting.BlockReceiptsOnFinalizedZeroBalanceAccounts, true, "Block receipts on finalized zero-balance accounts"),
        M(ConfigKey.Receipting.MinimumPrepaidAmount, ConfigType.Decimal, "10.00", "Minimum prepaid amount", min: 0),
        Flag(ConfigKey.Receipting.RequirePayeeDetailsForJobDeposits, true, "Require payee details for job deposits"),
        Flag(ConfigKey.Receipting.EnablePrepaidLoanCoRecovery, true, "Prepaid loan co-recovery"),
        M(ConfigKey.Receipting.PrepaidLoanCoRecoveryPercentage, ConfigType.Decimal, "50.0", "Prepaid loan co-recovery %", min: 0, max: 100),
        M(ConfigKey.Receipting.AutoAllocationMethod, ConfigType.String, "PriorityList", "Auto-allocation method", valid: ["PriorityList", "Ratio"]),
        M(ConfigKey.Receipting.AutoAllocationRatioDecimalPrecision, ConfigType.Integer, "2", "Ratio decimal precision", min: 0, max: 6),

        M(ConfigKey.Allocation.Method, ConfigType.String, "PriorityList", "Allocation method", valid: ["PriorityList", "Ratio"]),

        M(ConfigKey.Creditors.PaymentDefaultTermsDays, ConfigType.Integer, "30", "Default payment terms (days)", min: 0, max: 365),
        M(ConfigKey.Creditors.AutoApprovalLimit, ConfigType.Decimal, null, "Auto-approval limit", min: 0),
        Flag(ConfigKey.Creditors.AutoGenerateBatchNumbers, true, "Auto-generate batch numbers"),
        Flag(ConfigKey.Creditors.EnablePurchaseOrderIntegration, true, "Purchase order integration"),
        M(ConfigKey.Creditors.CustomerCode, ConfigType.String, "PSA", "Customer code"),
        Flag(ConfigKey.Creditors.ProhibitFutureInvoiceDates, true, "Prohibit future invoice dates"),
        Flag(ConfigKey.Creditors.ValidateTransactionDateRange, true, "Validate transaction date range"),
        M(ConfigKey.Creditors.AutoCompleteOrderThreshold, ConfigType.Decimal, "5.00", "Auto-complete order threshold", min: 0),
        Flag(ConfigKey.Creditors.OrderAmountToleranceEnabled, true, "Order amount tolerance"),
        M(ConfigKey.Creditors.OrderAmountToleranceMaxDifference, ConfigType.Decimal, "100.00", "Tolerance max difference", min: 0),
        Flag(ConfigKey.Creditors.OrderAmountToleranceAuthRequired, true, "Tolerance authorization required"),
        M(ConfigKey.Creditors.OrderAmountToleranceNotificationEmails, ConfigType.String, "supervisor@example.com,cfo@example.com",
            "Tolerance notification emails", pattern: EmailListPattern),
        M(ConfigKey.Creditors.OrderAmountToleranceDefaultReasons, ConfigType.Json,
            "[\"Price increase from supplier\",\"Additional freight charges\",\"Foreign exchange fluctuation\"]", "Tolerance default reasons"),

        M(ConfigKey.Debtors.PaymentDefaultTermsDays, ConfigType.Integer, "30", "Default payment terms (days)", min: 0, max: 365),
        M(ConfigKey.Debtors.PaymentLateFeePercentage, ConfigType.Decimal, "0", "Late fee %", min: 0, max: 100),
        M(ConfigKey.Debtors.EmailFromAddress, ConfigType.String, null, "Statement email from-address", pattern: EmailPattern),
        Flag(ConfigKey.Debtors.StatementIncludeLogo, true, "Include logo on statements"),

        M(ConfigKey.FinancialPeriod.YearEndMonth, ConfigType.Integer, "6", "Financial year-end month", min: 1, max: 12),
        M(ConfigKey.FinancialPeriod.LastClosedPeriod, ConfigType.String, null, "Last closed period", pattern: PeriodPattern),

        M(ConfigKey.MeterReading.CustomerIdentifier, ConfigType.String, null, "Customer identifier"),
        Flag(ConfigKey.MeterReading.EnableConsumptionLogicOverride, false, "Customer-specific consumption logic"),
        M(ConfigKey.MeterReading.CustomerCode, ConfigType.String, null, "Customer code"),
        Flag(ConfigKey.MeterReading.ReadingDateValidationEnabled, true, "Reading date validation"),

        Flag(ConfigKey.Outbox.Enabled, true, "Outbox processor"),
        M(ConfigKey.Outbox.PollingIntervalSeconds, ConfigType.Integer, "5", "Polling interval (seconds)", min: 1, max: 3600),
        M(ConfigKey.Outbox.BatchSize, ConfigType.Integer, "50", "Batch size", min: 1, max: 1000),
        M(ConfigKey.Outbox.MaxRetries, ConfigType.Integer, "5", "Max retries", min: 0, max: 100),
        M(ConfigKey.Outbox.LogLevel, ConfigType.String, "Information", "Log level", valid: LogLevels.All),
        M(ConfigKey.Outbox.EnabledDatabases, ConfigType.String, "rec", "Enabled databases",
            "Comma-separated databases whose outbox is processed.", pattern: @"^[a-z]+(\s*,\s*[a-z]+)*$"),
    };

    /// <summary>
    /// ToDictionary throws on a repeated key, so each key may appear only once in All; lookups in
    /// this dictionary are case-sensitive.
    /// </summary>
    public static IReadOnlyDictionary<string, ConfigMetadata> ByKey { get; } = All.ToDictionary(m => m.Key);

    /// <summary>
    /// Module names match regardless of case, so 'outbox' returns the Outbox entries.
    /// </summary>
    public static IEnumerable<ConfigMetadata> GetByModule(string module) =>
        All.Where(m => string.Equals(m.Module, module, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Returns the fallback when the key is unknown, its default is null, or the default is not an
    /// integer; BatchParallelism has no default, so callers always get their fallback for it.
    /// </summary>
    public static int GetIntDefault(string key, int fallback) =>
        ByKey.TryGetValue(key, out var m) && int.TryParse(m.DefaultValue, out var v) ? v : fallback;

    /// <summary>
    /// 'true' and 'false' parse in any letter case; anything else, or a missing key, gives the
    /// fallback.
    /// </summary>
    public static bool GetBoolDefault(string key, bool fallback) =>
        ByKey.TryGetValue(key, out var m) && bool.TryParse(m.DefaultValue, out var v) ? v : fallback;

    /// <summary>
    /// Does no parsing, unlike the typed getters: any non-null default, such as 'UTC' for the
    /// timezone, is returned as it stands.
    /// </summary>
    public static string GetStringDefault(string key, string fallback) =>
        ByKey.TryGetValue(key, out var m) && m.DefaultValue is not null ? m.DefaultValue : fallback;

    /// <summary>Human text for a key's ValidationPattern, shown beside the input.</summary>
    public static string? GetPatternHint(this string configKey) =>
        ByKey.TryGetValue(configKey, out var m) ? m.ValidationPattern switch
        {
            EmailPattern => "An email address, e.g. accounts@example.com",
            EmailListPattern => "Email addresses separated by commas",
            PeriodPattern => "A period as YYYYMM, e.g. 202406",
            null => null,
            _ => $"Must match {m.ValidationPattern}"
        } : null;
}
