/*
 * Polls the rec outbox table for ReceiptCreated messages and posts each receipt, one message at a
 * time. ExecuteAsync runs the loop only when the processor is enabled for the rec database. Each
 * poll reads a batch of pending, unclaimed messages and claims each one by stamping processed_at.
 * It then posts the receipt through the orchestrator in a DI scope of its own and records
 * Processed. On failure it releases the claim and raises the retry count, until MaxRetries marks
 * the message Failed. Every database step opens its own scope and connection, so the singleton
 * keeps no scoped service between calls.
 */
using System.Text.Json;
using Dapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Events;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services.Orchestration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Outbox;
using RecOutbox = Telvonex.Dalrofen.Shared.Entities.Rec.OutboxMessages;

namespace Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;

/// <summary>
/// Posts the receipts queued in rec outbox_messages: each message runs the posting saga
/// (debtor, cashbook, GL), then marks the receipt posted and raises ReceiptPostedEvent.
/// </summary>
internal sealed class OutboxProcessor : BackgroundService
{
    /// <summary>
    /// Only messages whose event_type equals this exact string are claimed and posted; others are
    /// left as they are in the table.
    /// </summary>
    internal const string ReceiptCreatedEvent = "ReceiptCreated";
    private readonly IServiceScopeFactory _scopes;
    private readonly OutboxProcessorOptions _options;
    private readonly ILogger<OutboxProcessor> _logger;

    public OutboxProcessor(IServiceScopeFactory scopes,
        IOptions<OutboxProcessorOptions> options, ILogger<OutboxProcessor> logger)
    {
        _scopes = scopes;
        _options = options.Value;
        _logger = logger;
    }

    /// <summary>True while the polling loop runs.</summary>
    public bool IsRunning { get; private set; }

    public IReadOnlyList<string> Databases => _options.EnabledDatabases;

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // The database check trims and ignores case, so " REC " counts. If either check fails the
        // method returns at once and IsRunning stays false.
        if (!_options.Enabled || !_options.EnabledDatabases.Any(d => string.Equals(d.Trim(), "rec", StringComparison.OrdinalIgnoreCase)))
        {
            _logger.LogWarning("Outbox processor not started: Enabled={Enabled}, databases={Databases}",
                _options.Enabled, string.Join(", ", _options.EnabledDatabases));
            return;
        }

        IsRunning = true;
        try
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    await ProcessPendingAsync(stoppingToken);
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    _logger.LogError(ex, "Outbox poll failed");
                }
                // The wait is at least one second: a PollingIntervalSeconds of 0 or below waits 1
                // s. A failed poll is logged and still waits before the next one. The delay ends
                // early with a cancellation when the host stops, and the outer catch absorbs it.
                await Task.Delay(TimeSpan.FromSeconds(Math.Max(1, _options.PollingIntervalSeconds)), stoppingToken);
            }
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
        }
        finally
        {
            IsRunning = false;
        }
    }

    /// <summary>Processes one batch of pending messages; returns how many were posted.</summary>
    internal async Task<int> ProcessPendingAsync(CancellationToken cancellationToken)
    {
        List<RecOutbox> pending;
        using (var scope = _scopes.CreateScope())
        using (var connection = await scope.ServiceProvider.GetRequiredService<IConnectionManager>().GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<RecOutbox>()))
        {
            // Only pending messages under the retry limit and with no processed_at are read,
            // oldest id first, at most BatchSize of them. The ? placeholders are positional, so
            // the argument object must list status before max.
            var sql = $"SELECT TOP {_options.BatchSize} id, event_id, correlation_id, event_type, payload, message_status, retry_count FROM {TableMetadataExtensions.GetTableName<RecOutbox>()} WHERE message_status = ? AND retry_count < ? AND processed_at IS NULL ORDER BY id";
            pending = (await connection.QueryAsync<RecOutbox>(new CommandDefinition(sql,
                new { status = OutboxMessageStatus.Pending.ToString(), max = _options.MaxRetries }, cancellationToken: cancellationToken))).ToList();
        }

        var posted = 0;
        foreach (var message in pending)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // ClaimAsync guards against a second processor: if its update touches no row, another
            // instance stamped the message first, and this one skips it.
            if (message.event_type != ReceiptCreatedEvent || !await ClaimAsync(message.id, cancellationToken))
                continue;
            try
            {
                await PostAsync(message, cancellationToken);
                await SetStatusAsync(message.id, OutboxMessageStatus.Processed, null, cancellationToken);
                posted++;
            }
            catch (Exception ex)
            {
                // A stop part-way releases the claim too, so the message is taken up again.
                if (ex is not OperationCanceledException)
                    _logger.LogError(ex, "Posting outbox message {Id} ({Correlation}) failed", message.id, message.correlation_id);
                // Each failure counts as one retry. With MaxRetries 3, a message read with
                // retry_count 2 becomes Failed. One read with retry_count 0 goes back to Pending
                // with a count of 1 and is read again on the next poll.
                var status = message.retry_count + 1 >= _options.MaxRetries ? OutboxMessageStatus.Failed : OutboxMessageStatus.Pending;
                // CancellationToken.None lets this write finish even when the stop token caused
                // the failure. Because the write sets processed_at back to null, the claim is
                // released and a cancelled post also counts as a retry.
                await SetStatusAsync(message.id, status, ex.Message, CancellationToken.None);
                if (ex is OperationCanceledException) throw;
            }
        }
        return posted;
    }

    private async Task PostAsync(RecOutbox message, CancellationToken cancellationToken)
    {
        // The payload must be JSON whose property names match ReceiptCreatedPayload. A JSON null
        // throws here, so it fails the message and costs a retry.
        var key = JsonSerializer.Deserialize<ReceiptCreatedPayload>(message.payload)
                  ?? throw new InvalidOperationException($"Outbox message {message.id} has no payload");
        using var scope = _scopes.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IReceiptingRepository>();
        // Already posted (a retry after the mark failed): nothing to do again.
        if (await repository.IsReceiptPostedAsync(key.MachineNumber, key.ReceiptDate, key.ReceiptNumber, cancellationToken))
            return;
        // This lookup takes the receipt number before the date, the reverse of
        // IsReceiptPostedAsync above. A missing receipt throws and is retried like any other
        // failure.
        var receipt = await repository.GetByCompositeKeyAsync(key.MachineNumber, key.ReceiptNumber, key.ReceiptDate, 0m)
                      ?? throw new InvalidOperationException($"Receipt {key.MachineNumber}/{key.ReceiptNumber} of {key.ReceiptDate:yyyy-MM-dd} not found");
        await scope.ServiceProvider.GetRequiredService<IReceiptPostingOrchestrator>()
            .PostReceiptAsync(receipt, key.ReceiptNumber, cancellationToken);
        // The event is raised only after the orchestrator returns without throwing. The
        // already-posted early return above raises none.
        scope.ServiceProvider.GetRequiredService<IEventPublisher>().PublishFireAndForget(new ReceiptPostedEvent
        {
            CorrelationId = message.correlation_id,
            Receipt = receipt,
            ReceiptNumber = receipt.ReceiptNumber,
            MachineNumber = receipt.MachineNumber,
            ReceiptDate = receipt.ReceiptDate,
            TotalAmount = receipt.TotalAmount,
            PaymentType = receipt.PaymentType
        });
    }

    /// <summary>Stamps processed_at on a pending message so that a second processor on the same database leaves it alone.</summary>
    private async Task<bool> ClaimAsync(int id, CancellationToken cancellationToken)
    {
        using var scope = _scopes.CreateScope();
        using var connection = await scope.ServiceProvider.GetRequiredService<IConnectionManager>().GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<RecOutbox>());
        var sql = $"UPDATE {TableMetadataExtensions.GetTableName<RecOutbox>()} SET processed_at = ? WHERE id = ? AND processed_at IS NULL";
        // The processed_at IS NULL condition makes the update a compare-and-set: exactly one
        // affected row means this processor owns the message. processed_at therefore serves as the
        // claim marker until SetStatusAsync rewrites it.
        return await connection.ExecuteAsync(new CommandDefinition(sql, new { claimed = DateTime.Now, id }, cancellationToken: cancellationToken)) == 1;
    }

    private async Task SetStatusAsync(int id, OutboxMessageStatus status, string? error, CancellationToken cancellationToken)
    {
        using var scope = _scopes.CreateScope();
        using var connection = await scope.ServiceProvider.GetRequiredService<IConnectionManager>().GetConnectionAsync(TableMetadataExtensions.GetDatabaseName<RecOutbox>());
        // Processed stamps processed_at and leaves retry_count unchanged. Any other status clears
        // processed_at and adds 1 to retry_count. The error text is fitted to 2000 characters, and
        // a null error clears error_message.
        var sql = $"UPDATE {TableMetadataExtensions.GetTableName<RecOutbox>()} SET message_status = ?, processed_at = ?, error_message = ?, retry_count = retry_count + ? WHERE id = ?";
        await connection.ExecuteAsync(new CommandDefinition(sql, new
        {
            status = status.ToString(),
            processed = status == OutboxMessageStatus.Processed ? DateTime.Now : (DateTime?)null,
            error = error is null ? null : FreeTextColumn.Fit(error, 2000),
            inc = status == OutboxMessageStatus.Processed ? 0 : 1,
            id
        }, cancellationToken: cancellationToken));
    }
}

/// <summary>The key of a queued receipt, as stored in the outbox payload.</summary>
internal sealed record ReceiptCreatedPayload(int MachineNumber, int ReceiptNumber, DateTime ReceiptDate, string? ReceiptId);
