using Telvonex.Dalrofen.GrpcService.Configuration;
using Telvonex.Dalrofen.GrpcService.Creditors;
using Telvonex.Dalrofen.GrpcService.HumanResources;
using Telvonex.Dalrofen.GrpcService.MeterReading;
using Telvonex.Dalrofen.GrpcService.Receipting;
using Google.Protobuf.Reflection;

namespace Telvonex.Dalrofen.GrpcService.Services.Interceptors;

/// <summary>
/// Which calls change data. These must present an API key once one is
/// configured; reads stay answerable to anyone who can reach the bridge.
///
/// Each entry is checked against its service descriptor, so a method that no
/// longer exists fails loudly rather than silently dropping out of the list.
/// </summary>
public static class WriteMethods
{
    /// <summary>
    /// This runs during static initialisation. A stale entry surfaces as a
    /// TypeInitializationException on first use of this class, not at startup, and Gate only
    /// reaches it once callers are configured.
    /// </summary>
    private static string FullName(ServiceDescriptor service, string method)
    {
        if (service.FindMethodByName(method) is null)
        {
            throw new InvalidOperationException(
                $"{service.FullName} has no method '{method}'; the write allow-list is stale.");
        }

        // This matches the shape of ServerCallContext.Method: a leading slash, the service's full
        // protobuf name, a slash, then the method name.
        return $"/{service.FullName}/{method}";
    }

    /// <summary>
    /// Ordinal comparison means a name that differs only in case is not treated as a write.
    /// </summary>
    private static readonly HashSet<string> Methods = new(StringComparer.Ordinal)
    {
        FullName(ReceiptingService.Descriptor, "CreateCashPayment"),
        FullName(ReceiptingService.Descriptor, "CreateCardPayment"),
        FullName(ReceiptingService.Descriptor, "CreateChequePayment"),
        FullName(ReceiptingService.Descriptor, "CreateBankPayment"),
        FullName(ReceiptingService.Descriptor, "CreateOnlinePayment"),

        FullName(ConfigurationService.Descriptor, "SetAllocationStrategy"),
        FullName(ConfigurationService.Descriptor, "UpsertBalanceTypeWeight"),
        FullName(ConfigurationService.Descriptor, "DeleteBalanceTypeWeight"),

        FullName(MeterReadingService.Descriptor, "SubmitReading"),
        FullName(MeterReadingService.Descriptor, "SubmitBulkReadings"),

        FullName(CreditorsService.Descriptor, "CreateBatch"),
        FullName(CreditorsService.Descriptor, "FinalizeBatch"),
        FullName(CreditorsService.Descriptor, "AddTransaction"),

        FullName(HumanResourcesService.Descriptor, "SetStandardAmount"),
        FullName(HumanResourcesService.Descriptor, "AddFinancialItem"),
        FullName(HumanResourcesService.Descriptor, "UpdateFinancialItem"),
        FullName(HumanResourcesService.Descriptor, "DeleteFinancialItem"),
    };

    public static IReadOnlyCollection<string> All => Methods;

    public static bool Contains(string method) => Methods.Contains(method);
}
