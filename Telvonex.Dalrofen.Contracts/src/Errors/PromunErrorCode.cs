namespace Telvonex.Dalrofen.Contracts.Errors;

/// <summary>
/// Structured error codes for the Dalrofen SDK.
/// These codes are stable across versions and independent of message text.
/// </summary>
public enum PromunErrorCode
{
    /// <summary>
    /// Unknown error occurred.
    /// </summary>
    Unknown = 0,

    // --- Shared (10000-19999) ---
    
    /// <summary>
    /// A required field was missing from the request.
    /// </summary>
    RequiredFieldMissing = 10001,
    
    /// <summary>
    /// An argument was invalid.
    /// </summary>
    InvalidArgument = 10002,
    
    /// <summary>
    /// Data format was invalid.
    /// </summary>
    InvalidFormat = 10003,
    
    // --- Shared - Infrastructure (20000-29999) ---
    
    /// <summary>
    /// Concurrency conflict (deadlock, serialization failure).
    /// Transaction should be retried.
    /// </summary>
    ConcurrencyConflict = 20001,
    
    /// <summary>
    /// Duplicate transaction detected.
    /// </summary>
    DuplicateTransaction = 20002,
    
    /// <summary>
    /// Invalid operation state.
    /// </summary>
    InvalidOperationState = 20003,

    /// <summary>
    /// The account being created already exists.
    /// </summary>
    AccountAlreadyExists = 20004,
    
    // --- Shared - Authorization (30000-39999) ---
    
    /// <summary>
    /// API key is missing or invalid.
    /// </summary>
    Unauthenticated = 30001,
    
    /// <summary>
    /// Caller does not have required permissions.
    /// </summary>
    InsufficientPermissions = 30002,
    
    // --- Shared - System (40000-49999) ---
    
    /// <summary>
    /// Database is unavailable.
    /// </summary>
    DatabaseUnavailable = 40001,
    
    /// <summary>
    /// Database connection timeout.
    /// </summary>
    ConnectionTimeout = 40002,
    
    /// <summary>
    /// Configuration error.
    /// </summary>
    ConfigurationError = 40003,
    
    // --- Shared - Feature Flags (50000-59999) ---
    
    /// <summary>
    /// A module (e.g., Receipting) is disabled by feature flag.
    /// </summary>
    ModuleDisabled = 50001,
    
    /// <summary>
    /// Feature is disabled by configuration.
    /// </summary>
    FeatureDisabled = 50002,
    
    // --- Debtors ---
    
    /// <summary>
    /// A statement generation configuration element was invalid.
    /// </summary>
    DebtorsStatementConfigInvalid = 11001,
    
    /// <summary>
    /// Statement data is inconsistent with the configured rules.
    /// </summary>
    DebtorsStatementDataInconsistency = 11002,
    
    /// <summary>
    /// Transaction not found for a Debtors operation.
    /// </summary>
    DebtorsTransactionNotFound = 21001,
    
    /// <summary>
    /// Debtors account is blocked.
    /// </summary>
    DebtorsAccountBlocked = 21002,
    
    /// <summary>
    /// Debtors module is disabled.
    /// </summary>
    DebtorsModuleDisabled = 51001,

    // --- Creditors ---
    
    /// <summary>
    /// Creditors validation error.
    /// </summary>
    CreditorsValidationError = 11101,
    
    /// <summary>
    /// Creditors missing bank details.
    /// </summary>
    CreditorsMissingBankDetails = 11102,
    
    /// <summary>
    /// Creditor not found.
    /// </summary>
    CreditorsNotFound = 21101,
    
    /// <summary>
    /// Creditors module is disabled.
    /// </summary>
    CreditorsModuleDisabled = 51101,
    
    // --- Receipting ---
    
    /// <summary>
    /// Receipt validation failed.
    /// </summary>
    ReceiptValidationError = 11201,
    
    /// <summary>
    /// Account/meter is blocked.
    /// </summary>
    ReceiptingAccountBlocked = 21201,
    
    /// <summary>
    /// Duplicate receipt detected.
    /// </summary>
    ReceiptingDuplicateReceipt = 21202,
    
    /// <summary>
    /// Could not generate receipt number.
    /// </summary>
    ReceiptingReceiptNumberError = 21203,
    
    /// <summary>
    /// Insufficient funds for operation.
    /// </summary>
    ReceiptingInsufficientFunds = 21204,
    
    /// <summary>
    /// Machine not found.
    /// </summary>
    ReceiptingMachineNotFound = 21205,
    
    /// <summary>
    /// Prepaid vending error.
    /// </summary>
    ReceiptingPrepaidVendingError = 21206,
    
    /// <summary>
    /// Receipting module is disabled by feature flag.
    /// </summary>
    ReceiptingModuleDisabled = 51201,

    // --- Electricity Meter Reading ---
    
    /// <summary>
    /// Meter reading account not found.
    /// </summary>
    MeterReadingAccountNotFound = 11301,
    
    /// <summary>
    /// Cannot add meter reading to finalized account.
    /// </summary>
    MeterReadingAccountFinalized = 11302,
    
    /// <summary>
    /// Account is pending finalization.
    /// </summary>
    MeterReadingAccountPendingFinalization = 11303,
    
    /// <summary>
    /// Invalid reading date.
    /// </summary>
    MeterReadingInvalidReadingDate = 11304,
    
    /// <summary>
    /// Reading date out of range (not between last and previous reading).
    /// </summary>
    MeterReadingReadingDateOutOfRange = 11305,
    
    /// <summary>
    /// Meter not found.
    /// </summary>
    MeterReadingMeterNotFound = 11306,
    
    /// <summary>
    /// Invalid reason code.
    /// </summary>
    MeterReadingInvalidReasonCode = 11307,
    
    /// <summary>
    /// Electricity meter reading configuration error.
    /// </summary>
    MeterReadingConfigurationError = 11308,
    
    /// <summary>
    /// Meter Reading module is disabled.
    /// </summary>
    MeterReadingModuleDisabled = 51301,

    // --- Human Resources ---

    /// <summary>
    /// Human Resources validation error.
    /// </summary>
    HumanResourcesValidationError = 11401,

    /// <summary>
    /// Employee or HR record not found.
    /// </summary>
    HumanResourcesNotFound = 21401,

    /// <summary>
    /// Human Resources module is disabled.
    /// </summary>
    HumanResourcesModuleDisabled = 51401,

    // --- Analytics ---

    /// <summary>
    /// Analytics module is disabled.
    /// </summary>
    AnalyticsModuleDisabled = 51501
}
