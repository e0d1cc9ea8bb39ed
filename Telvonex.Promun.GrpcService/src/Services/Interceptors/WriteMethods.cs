using Telvonex.Dalrofen.GrpcService.Configuration;
using Telvonex.Dalrofen.GrpcService.Creditors;
using Telvonex.Dalrofen.GrpcService.HumanResources;
using Telvonex.Dalrofen.GrpcService.MeterReading;
using Telvonex.Dalrofen.GrpcService.Receipting;
using Google.Protobuf.Reflection;
using ServiceDescriptor = Google.Protobuf.Reflection.ServiceDescriptor;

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
        FullName(Receipting.ReceiptingService.Descriptor, "CreateCashPayment"),
        FullName(Receipting.ReceiptingService.Descriptor, "CreateCardPayment"),
        FullName(Receipting.ReceiptingService.Descriptor, "CreateChequePayment"),
        FullName(Receipting.ReceiptingService.Descriptor, "CreateBankPayment"),
        FullName(Receipting.ReceiptingService.Descriptor, "CreateOnlinePayment"),

        FullName(Configuration.ConfigurationService.Descriptor, "SetAllocationStrategy"),
        FullName(Configuration.ConfigurationService.Descriptor, "UpsertBalanceTypeWeight"),
        FullName(Configuration.ConfigurationService.Descriptor, "DeleteBalanceTypeWeight"),

        FullName(MeterReading.MeterReadingService.Descriptor, "SubmitReading"),
        FullName(MeterReading.MeterReadingService.Descriptor, "SubmitBulkReadings"),

        FullName(Creditors.CreditorsService.Descriptor, "CreateBatch"),
        FullName(Creditors.CreditorsService.Descriptor, "FinalizeBatch"),
        FullName(Creditors.CreditorsService.Descriptor, "AddTransaction"),

        FullName(HumanResources.HumanResourcesService.Descriptor, "SetStandardAmount"),
        FullName(HumanResources.HumanResourcesService.Descriptor, "AddFinancialItem"),
        FullName(HumanResources.HumanResourcesService.Descriptor, "UpdateFinancialItem"),
        FullName(HumanResources.HumanResourcesService.Descriptor, "DeleteFinancialItem"),
    };

    public static IReadOnlyCollection<string> All => Methods;

    public static bool Contains(string method) => Methods.Contains(method);
}
