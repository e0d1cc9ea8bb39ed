using System.Collections.Generic;

namespace Telvonex.Dalrofen.Contracts.Configuration;

public class PromunOptions
{
    /// <summary>
    /// Configuration section these options bind from; renaming it breaks existing settings files.
    /// </summary>
    public const string SectionName = "Promun";
    
    /// <summary>
    /// Path to a file that supplies debtors rates per customer.
    /// </summary>
    public string DebtorsRateSource { get; set; }

    /// <summary>
    /// On by default; it must be set false explicitly to skip validation.
    /// </summary>
    public bool EnableSchemaValidation { get; set; } = true;
    
    /// <summary>Optional: path to DF output file for startup validation. Absolute or relative to the process working directory (e.g., Hosted.API).</summary>
    public string SchemaDfOutputPath { get; set; }
    
    /// <summary>Configuration for applying schema from OpenEdge database.</summary>
    public SchemaApplyOptions SchemaApply { get; set; } = new();
    
    /// <summary>
    /// Initialized so reads need no null check when the Receipting section is absent.
    /// </summary>
    public ReceiptingBusinessLogic Receipting { get; set; } = new();
    
    public CreditorsBusinessLogic Creditors { get; set; } = new();
}

public class ReceiptingBusinessLogic
{
    public bool EnableCashRoundingDown { get; set; } = true;

    public bool BlockReceiptsOnFinalizedZeroBalanceAccounts { get; set; } = true;

    /// <summary>
    /// Default minimum prepaid amount of 10.00.
    /// </summary>
    public decimal MinimumPrepaidAmount { get; set; } = 10.00m;

    public bool RequirePayeeDetailsForJobDeposits { get; set; } = true;
    
    public string? OperatorCode { get; set; }
    
    /// <summary>
    /// Nullable, so an unset machine is distinguishable from machine 0.
    /// </summary>
    public int? MachineNumber { get; set; }
    
    public bool EnablePrepaidLoanCoRecovery { get; set; } = true;
    public decimal PrepaidLoanCoRecoveryPercentage { get; set; } = 50.0m;
    
    public AutoAllocationConfiguration AutoAllocation { get; set; } = new();
    
    public List<ReceiptingCaller> Callers { get; set; } = new();
}

public class ReceiptingCaller
{
    public string Name { get; set; } = string.Empty;
    public string OperatorCode { get; set; } = string.Empty;
    /// <summary>
    /// When both are set, either may be used; the plain key is the legacy form.
    /// </summary>
    public string? ApiKeyHash { get; set; } // Preferred for security
    public string? ApiKey { get; set; } // Legacy/Testing only
    /// <summary>
    /// Defaults to 0 when omitted from a caller entry.
    /// </summary>
    public int MachineNumber { get; set; }
}

public class AutoAllocationConfiguration
{
    /// <summary>
    /// Method for allocating payments: "PriorityList" or "Ratio"
    /// </summary>
    public string Method { get; set; } = "PriorityList";
    
    /// <summary>
    /// Decimal precision used when allocating by ratio
    /// </summary>
    public int RatioDecimalPrecision { get; set; } = 2;
    
    /// <summary>
    /// Validates that the configured allocation method is valid
    /// </summary>
    public bool IsValidMethod() => Method is "PriorityList" or "Ratio";
}

public class CreditorsBusinessLogic
{
    /// <summary>
    /// Creditors rules default to enabled, so each must be turned off explicitly.
    /// </summary>
    public bool AutoGenerateBatchNumbers { get; set; } = true;
    public bool EnablePurchaseOrderIntegration { get; set; } = true;
    public string CustomerCode { get; set; } = "PSA";
    public bool ProhibitFutureInvoiceDates { get; set; } = true;
    public bool ValidateTransactionDateRange { get; set; } = true;
    public OrderAmountToleranceConfiguration OrderAmountTolerance { get; set; } = new();
    
    /// <summary>
    /// Minimum amount (in rands) below which orders are auto-completed instead of staying incomplete.
    /// Set to 0 to disable. Default: R5.00.
    /// </summary>
    public decimal AutoCompleteOrderThreshold { get; set; } = 5.00m;
}

public class OrderAmountToleranceConfiguration
{
    public bool Enabled { get; set; } = true;
    public decimal MaxDifference { get; set; } = 100.00m;
    public bool AuthorizationRequired { get; set; } = true;
    public string[] DefaultNotificationEmails { get; set; } = new[] { "supervisor@example.com", "cfo@example.com" };
    public string[] DefaultReasons { get; set; } = { "Price increase from supplier", "Additional freight charges", "Foreign exchange fluctuation" };
}
