/*
 * Holds configuration key strings as constants, grouped into nested static classes. Each group's
 * name matches the first dotted segment of its keys and one of the ModuleName constants. Each
 * value is the exact text stored as config_key in an sdk_configs row, so callers pass these
 * constants to the repository and writer instead of retyping strings. Changing a value changes
 * which row is read or written, and rows stored under the old text stop matching.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public static class ConfigKey
{
    /// <summary>
    /// Allocation has one fixed key and one family of keys built from a prefix.
    /// </summary>
    public static class Allocation
    {
        public const string Method = "Allocation.Method";
        /// <summary>
        /// Unlike the other constants, this value ends with a period, so it is only a prefix: a
        /// full key is this text followed by a further segment.
        /// </summary>
        public const string BalanceTypeWeightPrefix = "Allocation.BalanceTypeWeight.";
    }

    /// <summary>
    /// Creditors settings; the five OrderAmountTolerance keys share a third dotted segment,
    /// grouping them under one tolerance setting.
    /// </summary>
    public static class Creditors
    {
        /// <summary>
        /// Has the same constant name as Debtors.PaymentDefaultTermsDays but a different string, so
        /// the two modules keep separate rows.
        /// </summary>
        public const string PaymentDefaultTermsDays = "Creditors.Payment.DefaultTermsDays";
        public const string AutoApprovalLimit = "Creditors.AutoApprovalLimit";
        public const string AutoGenerateBatchNumbers = "Creditors.AutoGenerateBatchNumbers";
        public const string EnablePurchaseOrderIntegration = "Creditors.EnablePurchaseOrderIntegration";
        /// <summary>
        /// MeterReading.CustomerCode is a different key, so the two modules store their codes in
        /// separate rows.
        /// </summary>
        public const string CustomerCode = "Creditors.CustomerCode";
        public const string ProhibitFutureInvoiceDates = "Creditors.ProhibitFutureInvoiceDates";
        public const string ValidateTransactionDateRange = "Creditors.ValidateTransactionDateRange";
        public const string AutoCompleteOrderThreshold = "Creditors.AutoCompleteOrderThreshold";
        public const string OrderAmountToleranceEnabled = "Creditors.OrderAmountTolerance.Enabled";
        public const string OrderAmountToleranceMaxDifference = "Creditors.OrderAmountTolerance.MaxDifference";
        /// <summary>
        /// The constant's name and its value differ in wording; only the value is matched against
        /// stored rows.
        /// </summary>
        public const string OrderAmountToleranceAuthRequired = "Creditors.OrderAmountTolerance.AuthorizationRequired";
        public const string OrderAmountToleranceNotificationEmails = "Creditors.OrderAmountTolerance.NotificationEmails";
        public const string OrderAmountToleranceDefaultReasons = "Creditors.OrderAmountTolerance.DefaultReasons";
    }

    public static class Debtors
    {
        public const string PaymentDefaultTermsDays = "Debtors.Payment.DefaultTermsDays";
        public const string PaymentLateFeePercentage = "Debtors.Payment.LateFeePercentage";
        public const string EmailFromAddress = "Debtors.Email.FromAddress";
        public const string StatementIncludeLogo = "Debtors.Statement.IncludeLogo";
    }

    public static class Features
    {
        /// <summary>
        /// Three-segment keys, one per module, each ending with the matching ModuleName value:
        /// Debtors, Creditors, Receipting, HumanResources, MeterReading and Analytics.
        /// </summary>
        public static class Modules
        {
            public const string Debtors = "Features.Modules.Debtors";
            public const string Creditors = "Features.Modules.Creditors";
            public const string Receipting = "Features.Modules.Receipting";
            public const string HumanResources = "Features.Modules.HumanResources";
            public const string MeterReading = "Features.Modules.MeterReading";
            public const string Analytics = "Features.Modules.Analytics";
        }
    }

    public static class FinancialPeriod
    {
        public const string YearEndMonth = "FinancialPeriod.YearEndMonth";
        public const string LastClosedPeriod = "FinancialPeriod.LastClosedPeriod";
    }

    public static class MeterReading
    {
        public const string CustomerIdentifier = "MeterReading.CustomerIdentifier";
        /// <summary>
        /// The value carries an extra CustomerSpecific segment that the constant name leaves out;
        /// stored rows are found by the value.
        /// </summary>
        public const string EnableConsumptionLogicOverride = "MeterReading.CustomerSpecific.EnableConsumptionLogicOverride";
        public const string CustomerCode = "MeterReading.CustomerCode";
        public const string ReadingDateValidationEnabled = "MeterReading.ReadingDateValidation.Enabled";
    }

    /// <summary>
    /// Outbox.BatchSize is a stored setting and is separate from the batchSize default of 50 in
    /// IOutboxRepository.GetPendingMessagesAsync.
    /// </summary>
    public static class Outbox
    {
        public const string Enabled = "Outbox.Enabled";
        public const string PollingIntervalSeconds = "Outbox.PollingIntervalSeconds";
        public const string BatchSize = "Outbox.BatchSize";
        public const string MaxRetries = "Outbox.MaxRetries";
        public const string LogLevel = "Outbox.LogLevel";
        public const string EnabledDatabases = "Outbox.EnabledDatabases";
    }

    public static class Performance
    {
        public const string EnableSqlLogging = "Performance.EnableSqlLogging";
        public const string MaxConcurrentConnections = "Performance.MaxConcurrentConnections";
        public const string BatchParallelism = "Performance.BatchParallelism";
        public const string EnableParallelBatchFetch = "Performance.EnableParallelBatchFetch";
    }

    public static class Receipting
    {
        public const string OperatorCode = "Receipting.OperatorCode";
        public const string MachineNumber = "Receipting.MachineNumber";
        public const string EnableCashRoundingDown = "Receipting.EnableCashRoundingDown";
        public const string BlockReceiptsOnFinalizedZeroBalanceAccounts = "Receipting.BlockReceiptsOnFinalizedZeroBalanceAccounts";
        public const string MinimumPrepaidAmount = "Receipting.MinimumPrepaidAmount";
        public const string RequirePayeeDetailsForJobDeposits = "Receipting.RequirePayeeDetailsForJobDeposits";
        public const string EnablePrepaidLoanCoRecovery = "Receipting.EnablePrepaidLoanCoRecovery";
        public const string PrepaidLoanCoRecoveryPercentage = "Receipting.PrepaidLoanCoRecoveryPercentage";
        public const string AutoAllocationMethod = "Receipting.AutoAllocation.Method";
        public const string AutoAllocationRatioDecimalPrecision = "Receipting.AutoAllocation.RatioDecimalPrecision";
    }

    /// <summary>
    /// Inside ConfigKey, the name System resolves to this nested class, so code placed here would
    /// need global::System to reach the System namespace.
    /// </summary>
    public static class System
    {
        public const string Timezone = "System.Timezone";
        /// <summary>
        /// This is the key named in the summary of the DebtorsRateSource enum.
        /// </summary>
        public const string DebtorsRateSource = "System.DebtorsRateSource";
        public const string CompanyCode = "System.CompanyCode";
        public const string DefaultTimeoutSeconds = "System.DefaultTimeoutSeconds";
        public const string StatementBatchSize = "System.StatementBatchSize";
    }
}
