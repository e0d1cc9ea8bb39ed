using Dapper;
using Microsoft.Extensions.Configuration;
using System.Data.Common;
using System.Text.Json;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Read-only access for receipt-to-GL configuration coherence checks.
/// </summary>
internal interface IReceiptingConfigurationFactsReader
{
    /// <summary>
    /// Gathers the configuration facts in one read so the coherence checks can be run against a
    /// single consistent view.
    /// </summary>
    Task<ReceiptingConfigurationFacts> ReadAsync(CancellationToken cancellationToken);
}
