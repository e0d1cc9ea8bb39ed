/*
 * Builds typed settings objects from stored key/value rows laid over a fallback. Each Map method
 * copies the fallback through a JSON round trip, collects the rows into a case-insensitive
 * dictionary with Values, and applies one helper per property. A helper sets its property only
 * when the key is present and the text parses, so a missing or malformed value keeps the
 * fallback's value. MapToRatioAllocationConfig instead scans every row for keys that carry the
 * weight prefix.
 */
using System.Globalization;
using System.Text.Json;
using Telvonex.Dalrofen.Contracts.Configuration;

namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Maps sdk_configs rows onto the typed configurations. Starts from a copy of the appsettings fallback
/// (or the type's defaults) and overrides each property whose key has a parsable value.
/// </summary>
public static class ConfigurationMapper
{
    public static ReceiptingBusinessLogic MapToReceiptingBusinessLogic(List<SdkConfig> configs, ReceiptingBusinessLogic? fallback)
    {
        var r = Copy(fallback);
        var v = Values(configs);
        Str(v, ConfigKey.Receipting.OperatorCode, x => r.OperatorCode = x);
        Int(v, ConfigKey.Receipting.MachineNumber, x => r.MachineNumber = x);
        Bool(v, ConfigKey.Receipting.EnableCashRoundingDown, x => r.EnableCashRoundingDown = x);
        Bool(v, ConfigKey.Receipting.BlockReceiptsOnFinalizedZeroBalanceAccounts, x => r.BlockReceiptsOnFinalizedZeroBalanceAccounts = x);
        Dec(v, ConfigKey.Receipting.MinimumPrepaidAmount, x => r.MinimumPrepaidAmount = x);
        Bool(v, ConfigKey.Receipting.RequirePayeeDetailsForJobDeposits, x => r.RequirePayeeDetailsForJobDeposits = x);
        Bool(v, ConfigKey.Receipting.EnablePrepaidLoanCoRecovery, x => r.EnablePrepaidLoanCoRecovery = x);
        Dec(v, ConfigKey.Receipting.PrepaidLoanCoRecoveryPercentage, x => r.PrepaidLoanCoRecoveryPercentage = x);
        // Both allocation keys write into the copy's nested AutoAllocation object.
        Str(v, ConfigKey.Receipting.AutoAllocationMethod, x => r.AutoAllocation.Method = x);
        Int(v, ConfigKey.Receipting.AutoAllocationRatioDecimalPrecision, x => r.AutoAllocation.RatioDecimalPrecision = x);
        return r;
    }

    public static CreditorsBusinessLogic MapToCreditorsBusinessLogic(List<SdkConfig> configs, CreditorsBusinessLogic? fallback)
    {
        var c = Copy(fallback);
        var v = Values(configs);
        Bool(v, ConfigKey.Creditors.AutoGenerateBatchNumbers, x => c.AutoGenerateBatchNumbers = x);
        Bool(v, ConfigKey.Creditors.EnablePurchaseOrderIntegration, x => c.EnablePurchaseOrderIntegration = x);
        Str(v, ConfigKey.Creditors.CustomerCode, x => c.CustomerCode = x);
        Bool(v, ConfigKey.Creditors.ProhibitFutureInvoiceDates, x => c.ProhibitFutureInvoiceDates = x);
        Bool(v, ConfigKey.Creditors.ValidateTransactionDateRange, x => c.ValidateTransactionDateRange = x);
        Dec(v, ConfigKey.Creditors.AutoCompleteOrderThreshold, x => c.AutoCompleteOrderThreshold = x);
        Bool(v, ConfigKey.Creditors.OrderAmountToleranceEnabled, x => c.OrderAmountTolerance.Enabled = x);
        Dec(v, ConfigKey.Creditors.OrderAmountToleranceMaxDifference, x => c.OrderAmountTolerance.MaxDifference = x);
        Bool(v, ConfigKey.Creditors.OrderAmountToleranceAuthRequired, x => c.OrderAmountTolerance.AuthorizationRequired = x);
        // List accepts either a JSON array or comma-separated text for both of these keys.
        List(v, ConfigKey.Creditors.OrderAmountToleranceNotificationEmails, x => c.OrderAmountTolerance.DefaultNotificationEmails = x);
        List(v, ConfigKey.Creditors.OrderAmountToleranceDefaultReasons, x => c.OrderAmountTolerance.DefaultReasons = x);
        return c;
    }

    public static PromunOptions MapToDalrofenOptions(List<SdkConfig> configs, PromunOptions? fallback)
    {
        var o = Copy(fallback);
        // Only the rate source is overridden here; every other option keeps the fallback's value.
        Str(Values(configs), ConfigKey.System.DebtorsRateSource, x => o.DebtorsRateSource = x);
        return o;
    }

    public static RatioAllocationConfig MapToRatioAllocationConfig(List<SdkConfig> configs, RatioAllocationConfig? fallback)
    {
        // Weights start from the fallback's entries, copied one by one, so the fallback's own
        // dictionary is never written.
        var r = new RatioAllocationConfig();
        if (fallback is not null)
            foreach (var (type, weight) in fallback.BalanceTypeWeights) r.BalanceTypeWeights[type] = weight;
        foreach (var c in configs)
        {
            // Rows are read directly rather than through Values, so the parse alone skips blank or
            // non-integer values. The prefix match ignores case, and the text after the prefix
            // becomes the balance type: the prefix followed by Water with value 3 sets weight 3
            // for Water, replacing a fallback weight stored under that same name.
            if (c.ConfigKey.StartsWith(ConfigKey.Allocation.BalanceTypeWeightPrefix, StringComparison.OrdinalIgnoreCase) &&
                int.TryParse(c.ConfigValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var weight))
            {
                r.BalanceTypeWeights[c.ConfigKey[ConfigKey.Allocation.BalanceTypeWeightPrefix.Length..]] = weight;
            }
        }
        return r;
    }

    // A copy keeps the appsettings instance (an IOptions singleton) unchanged.
    private static T Copy<T>(T? source) where T : class, new() =>
        source is null ? new T() : JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(source)) ?? new T();

    private static Dictionary<string, string> Values(List<SdkConfig> configs)
    {
        // Keys match regardless of case; blank values are skipped so they never clear a fallback,
        // and when a key appears twice the later row wins.
        var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var c in configs)
            if (!string.IsNullOrWhiteSpace(c.ConfigValue)) d[c.ConfigKey] = c.ConfigValue.Trim();
        return d;
    }

    private static void Str(Dictionary<string, string> v, string key, Action<string> set)
    {
        if (v.TryGetValue(key, out var s)) set(s);
    }

    private static void Int(Dictionary<string, string> v, string key, Action<int> set)
    {
        // Uses the invariant culture, so '12' sets 12 on any server; 'abc' or a value outside int
        // range leaves the fallback.
        if (v.TryGetValue(key, out var s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var x)) set(x);
    }

    private static void Dec(Dictionary<string, string> v, string key, Action<decimal> set)
    {
        // '10.50' sets 10.50; unparsable text leaves the fallback.
        if (v.TryGetValue(key, out var s) && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var x)) set(x);
    }

    private static void Bool(Dictionary<string, string> v, string key, Action<bool> set)
    {
        // Only 'true' or 'false', in any letter case, is applied; 'yes' or '1' is ignored.
        if (v.TryGetValue(key, out var s) && bool.TryParse(s, out var x)) set(x);
    }

    // A JSON array, or a comma-separated list.
    private static void List(Dictionary<string, string> v, string key, Action<string[]> set)
    {
        if (!v.TryGetValue(key, out var s)) return;
        // Text starting with '[' is read only as a JSON array: invalid JSON leaves the property
        // unchanged, and a JSON null sets an empty array.
        if (s.StartsWith('['))
        {
            try { set(JsonSerializer.Deserialize<string[]>(s) ?? []); } catch (JsonException) { }
            return;
        }
        set(s.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
    }
}
