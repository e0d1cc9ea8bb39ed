namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Application-facing provider for the read-only receipt-to-GL configuration report.
/// </summary>
public interface IReceiptingConfigurationReportProvider
{
    /// <summary>
    /// When refresh is false a previously built report may be returned; pass true to force a
    /// rebuild from current configuration.
    /// </summary>
    Task<ReceiptingConfigurationReport> GetAsync(bool refresh = false, CancellationToken cancellationToken = default);
}
