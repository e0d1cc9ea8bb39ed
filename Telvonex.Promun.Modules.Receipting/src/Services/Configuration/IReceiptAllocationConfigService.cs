using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Dapper;
using Microsoft.Extensions.Logging;
using System.Data.Common;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

/// <summary>
///     Service for loading and managing receipt allocation configuration from PROMUN.
/// </summary>
internal interface IReceiptAllocationConfigService
{
    /// <summary>
    ///     Gets the current allocation configuration.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The complete receipt allocation configuration.</returns>
    Task<ReceiptAllocationConfig> GetConfigurationAsync(CancellationToken cancellationToken = default);
}
