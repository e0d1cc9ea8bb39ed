using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;

/// <summary>
/// Persistence extensions for Receipt domain entity.
/// Provides convenient methods to persist a receipt via the receipt command handlers.
/// </summary>
public static class ReceiptPersistenceExtensions
{
    /// <summary>
    /// Legacy helper - persists through the sync or create receipt handler (keeps backward compatibility).
    /// </summary>
    [Obsolete("Use Receipting.SaveReceiptAsync() instead for better discoverability")]
    public static async Task<ReceiptResult> SaveAsync(
        this Receipt receipt,
        IServiceProvider services)
    {
        // Prefer idempotent sync (single-item array) when receipt ID is present; otherwise create.
        if (!string.IsNullOrWhiteSpace(receipt.ReceiptId))
        {
            // A present ReceiptId routes to the sync handler, which the existing comment describes
            // as idempotent, so re-saving the same receipt goes through that path.
            var syncHandler = services.GetRequiredService<Telvonex.Dalrofen.Shared.Handlers.IHandler<Features.SyncReceipt.SyncReceiptCommand, Features.SyncReceipt.SyncReceiptResponse>>();
            var syncCommand = new Features.SyncReceipt.SyncReceiptCommand(receipt);
            var syncResp = await syncHandler.HandleAsync(syncCommand);
            return syncResp.ReceiptResult;
        }

        // Without a ReceiptId the receipt goes to the create handler; both handlers are resolved
        // on demand and GetRequiredService throws if the handler is not registered.
        var handler = services.GetRequiredService<Telvonex.Dalrofen.Shared.Handlers.IHandler<Features.CreateReceipt.CreateReceiptCommand, Features.CreateReceipt.CreateReceiptResponse>>();
        var command = new Features.CreateReceipt.CreateReceiptCommand(receipt);
        var response = await handler.HandleAsync(command);
        return response.ReceiptResult;
    }
}
