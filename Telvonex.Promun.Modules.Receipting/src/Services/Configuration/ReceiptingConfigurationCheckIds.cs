/*
 * Gives each receipt-to-GL configuration check a stable dot-separated string key, grouped by area
 * prefix such as posting, allocation or till. As public constants, their values are compiled into
 * any referencing code, so changing one means rebuilding those callers.
 */
namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Identifiers of the receipt-to-GL configuration checks.
/// </summary>
public static class ReceiptingConfigurationCheckIds
{
    public const string Module = "receipting.module";
    public const string Posting = "posting.outbox";
    /// <summary>
    /// Its value starts with the Posting key, so a prefix match on "posting.outbox" also matches
    /// this check.
    /// </summary>
    public const string PostingAfterRestart = "posting.outbox.persisted";
    public const string GeneralLedger = "gl.interface";
    public const string Cashbook = "cashbook.interface";
    public const string BankMapping = "multicurrency.bank-mapping";
    public const string AllocationParameter = "allocation.mun116";
    public const string RateSourceOverride = "currency.rate-source-override";
    public const string CallerTills = "callers.tills";
    public const string TillParameters = "till.parameters";
    public const string AllocationOrder = "allocation.order";
    public const string AllocationCodeMap = "allocation.code-map";
    public const string AllocationRateAmbiguity = "allocation.rate-ambiguity";
    public const string AllocationPlaceholder = "allocation.placeholder";
}
