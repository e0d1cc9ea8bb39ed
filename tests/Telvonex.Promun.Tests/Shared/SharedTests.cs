/*
 * Exercises the shared SDK pieces directly, without the gRPC host: table metadata, the config
 * registry and validator, ConnectionManager with its per-database session limiter, the sdk-config
 * and outbox repositories, schema validation, and module auto-discovery. Each database test builds
 * its own ConnectionManager from StandInDb.Configuration(). Where it needs a failure path, it
 * blanks or swaps a connection string.
 */
using Dapper;
using System.Data;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Telvonex.Dalrofen.DI;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Inc;
using Telvonex.Dalrofen.Shared.Entities.Rec;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Outbox;
using Telvonex.Dalrofen.Shared.Validation;
using Telvonex.Promun.Tests.StandIn;
using Xunit;

namespace Telvonex.Promun.Tests.Shared;

public class SharedTests
{
    [Fact]
    public void Table_and_database_names_come_from_the_TableMetadata_attribute()
    {
        Assert.Equal("PUB.incparm", TableMetadataExtensions.GetTableName<Incparm>());
        Assert.Equal("inc", TableMetadataExtensions.GetDatabaseName<Incparm>());
        Assert.Equal("inc", Muncmf.GetDatabaseName());
        // Hyphenated table names come back already quoted, ready to drop into SQL.
        Assert.Equal("PUB.\"municf-banks\"", TableMetadataExtensions.GetTableName(typeof(MunicfBanks)));
        Assert.Equal("rec", TableMetadataExtensions.GetDatabaseName(typeof(MunicfBanks)));
    }

    [Fact]
    public void ConfigRegistry_gives_the_defaults_Program_reads_and_the_fallback_for_unknown_keys()
    {
        Assert.Equal(30, ConfigRegistry.GetIntDefault("System.DefaultTimeoutSeconds", 1));
        Assert.Equal(10, ConfigRegistry.GetIntDefault("Performance.MaxConcurrentConnections", 1));
        Assert.False(ConfigRegistry.GetBoolDefault("Performance.EnableSqlLogging", true));
        // The registered default, true, wins over the fallback, which is only used for unknown
        // keys such as the one on the line with 7.
        Assert.True(ConfigRegistry.GetBoolDefault("Features.Modules.Receipting", fallback: false));
        Assert.Equal("ZWG", ConfigRegistry.GetStringDefault("System.DefaultCurrencyCode", "USD"));
        Assert.Equal(7, ConfigRegistry.GetIntDefault("No.Such.Key", 7));
        // Every key returned by GetByModule starts with the module name and a dot.
        Assert.All(ConfigRegistry.GetByModule("Receipting"), m => Assert.StartsWith("Receipting.", m.Key));
    }

    /// <summary>
    /// The cases cover each kind of check: "abc" is not an integer, "0" is outside the timeout's
    /// allowed range, "maybe" is not a boolean, "Random" is not an allowed method, and
    /// "not-an-email" fails the address pattern.
    /// </summary>
    [Theory]
    [InlineData("System.DefaultTimeoutSeconds", "45", true)]
    [InlineData("System.DefaultTimeoutSeconds", "abc", false)]
    [InlineData("System.DefaultTimeoutSeconds", "0", false)]
    [InlineData("Performance.EnableSqlLogging", "maybe", false)]
    [InlineData("Receipting.AutoAllocation.Method", "Ratio", true)]
    [InlineData("Receipting.AutoAllocation.Method", "Random", false)]
    [InlineData("Debtors.Email.FromAddress", "not-an-email", false)]
    [InlineData("Debtors.Email.FromAddress", "accounts@example.com", true)]
    public void ConfigValidator_checks_type_range_allowed_values_and_pattern(string key, string value, bool valid)
    {
        var result = ConfigValidator.Validate(new SdkConfig { ConfigKey = key, ConfigValue = value }, ConfigRegistry.ByKey[key]);
        Assert.Equal(valid, result.IsValid);
        // ErrorMessage is null exactly when the value is valid, and set whenever it is not.
        Assert.Equal(valid, result.ErrorMessage is null);
    }

    [Fact]
    public async Task ConnectionManager_caps_sessions_per_database_shares_the_slot_in_one_flow_and_frees_it_on_dispose()
    {
        var config = StandInDb.Configuration();
        // Only one session per database is allowed, and a request waits at most 300 ms for a free
        // slot before failing.
        var limiter = new DatabaseSessionLimiter(1, TimeSpan.FromMilliseconds(300));
        var manager = new ConnectionManager(config, limiter, NullLogger<ConnectionManager>.Instance);

        var opened = new TaskCompletionSource();
        var release = new TaskCompletionSource();
        // The holder opens its rec connection on a separate task, so the request made by the
        // test's own flow counts as a second session.
        var holder = Task.Run(async () =>
        {
            using var connection = await manager.GetConnectionAsync("rec");
            // The signal comes only once the connection is open, so the timeout check below cannot
            // run before the slot is taken.
            opened.SetResult();
            await release.Task;
        });
        await opened.Task;

        // rec's single slot is held by the holder, so this waits 300 ms and then throws
        // TimeoutException.
        await Assert.ThrowsAsync<TimeoutException>(() => manager.GetConnectionAsync("rec"));
        // inc has its own slot, so the full rec slot does not block it.
        using (var other = await manager.GetConnectionAsync("inc"))
            Assert.Equal(ConnectionState.Open, other.State);

        release.SetResult();
        await holder;
        // Disposing the holder's connection gave its slot back.
        Assert.Equal(0, limiter.InUse("rec"));

        using var outer = await manager.GetConnectionAsync("rec");
        // A second rec request in the same flow shares the outer connection's slot. It neither
        // waits nor times out, and the count stays 1 both inside and after the nested block.
        using (var nested = await manager.GetConnectionAsync("rec"))
            Assert.Equal(1, limiter.InUse("rec"));
        Assert.Equal(1, limiter.InUse("rec"));
    }

    [Fact]
    public async Task ConnectionManager_names_the_setting_when_a_connection_string_is_missing()
    {
        var config = StandInDb.Configuration();
        // An empty connection string counts as missing, and the error names the configuration key
        // to set.
        config.ConnectionStrings["arc"] = "";
        var manager = new ConnectionManager(config, new DatabaseSessionLimiter(config), NullLogger<ConnectionManager>.Instance);

        var error = await Assert.ThrowsAsync<DatabaseException>(() => manager.GetConnectionAsync("arc"));
        Assert.Contains("Promun:ConnectionStrings:arc", error.Message);

        // UpdateConnectionString takes effect on the same manager, without building a new one.
        manager.UpdateConnectionString("arc", StandInDb.ConnectionString("arc"));
        using var connection = await manager.GetConnectionAsync("arc");
        Assert.Equal(ConnectionState.Open, connection.State);
    }

    [Fact]
    public async Task SdkConfigRepository_reads_a_missing_table_as_no_configs_but_fails_on_one_it_may_not_read()
    {
        static SdkConfigRepository At(string connectionString)
        {
            var config = StandInDb.Configuration();
            config.ConnectionStrings["promun"] = connectionString;
            return new SdkConfigRepository(new ConnectionManager(config, new DatabaseSessionLimiter(config), NullLogger<ConnectionManager>.Instance),
                NullLogger<SdkConfigRepository>.Instance);
        }
        // Pointing promun at rec, which has no sdk_configs table, yields an empty list rather than
        // an error.
        Assert.Empty(await At(StandInDb.ConnectionString("rec")).GetAllConfigsAsync());

        // The DO block creates the login role only if it is absent, so reruns skip the
        // duplicate_object error.
        using (var promun = StandInDb.Open("promun"))
            promun.Execute("DO $$BEGIN CREATE ROLE promun_noread LOGIN PASSWORD 'promun_noread'; EXCEPTION WHEN duplicate_object THEN NULL; END$$");
        var noRead = StandInDb.ConnectionString("promun").Replace("Uid=promun;Pwd=promun", "Uid=promun_noread;Pwd=promun_noread");
        // A permission failure is not treated as a missing table; the OdbcException reaches the
        // caller.
        await Assert.ThrowsAsync<System.Data.Odbc.OdbcException>(() => At(noRead).GetAllConfigsAsync());
    }

    [Fact]
    public async Task OutboxRepository_saves_in_the_callers_transaction_and_moves_messages_through_their_states()
    {
        var config = StandInDb.Configuration();
        var manager = new ConnectionManager(config, new DatabaseSessionLimiter(config), NullLogger<ConnectionManager>.Instance);
        var outbox = new OutboxRepository(manager);
        var eventId = Guid.NewGuid().ToString();

        using (var connection = await manager.GetConnectionAsync("rec"))
        using (var transaction = connection.BeginTransaction())
        {
            // The message is saved on the caller's connection and transaction. It becomes visible
            // to the reads below only after the commit.
            await outbox.SaveOutboxMessageAsync(new OutboxMessage { EventId = eventId, CorrelationId = "c1", EventType = "Test", Payload = "{}" },
                connection, transaction, "rec");
            transaction.Commit();
        }

        var saved = await outbox.GetByEventIdAsync(eventId, "rec");
        Assert.NotNull(saved);
        Assert.Equal(OutboxMessageStatus.Pending, saved.Status);
        Assert.Contains(await outbox.GetPendingMessagesAsync("rec", 1000), m => m.EventId == eventId);

        // After the failure is recorded and the retry count is bumped once, the message is listed
        // as Failed with "boom" and a retry count of 1.
        await outbox.MarkAsFailedAsync(saved.Id, "boom", "rec");
        await outbox.IncrementRetryCountAsync(saved.Id, "rec");
        var failed = (await outbox.GetAllMessagesAsync("rec", OutboxMessageStatus.Failed, 1000)).Single(m => m.EventId == eventId);
        Assert.Equal(("boom", 1), (failed.ErrorMessage, failed.RetryCount));

        await outbox.ResetToPendingAsync(saved.Id, "rec");
        await outbox.MarkAsProcessedAsync(saved.Id, "rec");
        var processed = await outbox.GetByEventIdAsync(eventId, "rec");
        // After reset and processing, the retry count is back to 0 and ProcessedAt is set.
        Assert.Equal((OutboxMessageStatus.Processed, 0), (processed!.Status, processed.RetryCount));
        Assert.NotNull(processed.ProcessedAt);

        await outbox.DeleteMessageAsync(saved.Id, "rec");
        Assert.Null(await outbox.GetByEventIdAsync(eventId, "rec"));
    }

    /// <summary>
    /// A minimal requirements source that just lists the entity types whose tables must exist.
    /// </summary>
    private sealed class Requires(params Type[] types) : IModuleSchemaRequirements
    {
        public IReadOnlyList<Type> RequiredEntityTypes { get; } = types;
    }

    [Fact]
    public async Task SchemaValidationService_finds_the_required_tables_and_columns_and_reports_unreachable_databases()
    {
        var config = StandInDb.Configuration();
        // Blanking rec makes Munocf's database unreachable while Incparm's inc database still
        // connects.
        config.ConnectionStrings["rec"] = "";
        var manager = new ConnectionManager(config, new DatabaseSessionLimiter(config), NullLogger<ConnectionManager>.Instance);

        var report = await new SchemaValidationService(NullLogger<SchemaValidationService>.Instance)
            .ValidateAsync(manager, [new Requires(typeof(Incparm), typeof(Munocf))]);

        var inc = report.Databases.Single(d => d.DatabaseName == "inc");
        Assert.True(inc.IsConnected);
        var incparm = inc.Tables.Single();
        Assert.False(incparm.IsMissing);
        Assert.Empty(incparm.MissingColumns);
        Assert.Contains("inclabel", incparm.PresentColumns);

        // The unreachable database still appears in the report, marked not connected with the
        // setting's name in its error, instead of the whole validation throwing.
        var rec = report.Databases.Single(d => d.DatabaseName == "rec");
        Assert.False(rec.IsConnected);
        Assert.Contains("Promun:ConnectionStrings:rec", rec.ConnectionError);
    }
}

public class ModuleDiscoveryTests
{
    [Fact]
    public void AddPromunSdkWithAutoDiscovery_loads_the_module_assemblies_beside_the_program_and_registers_their_modules()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddPromunSdkWithAutoDiscovery(c => StandInDb.Apply(c), new ConfigurationBuilder().Build());

        // Modules are registered as instances, so each one's assembly name is read from its
        // ImplementationInstance.
        var modules = services.Where(d => d.ServiceType == typeof(IModule)).Select(d => d.ImplementationInstance!.GetType().Assembly.GetName().Name).ToList();
        foreach (var name in new[] { "Receipting", "Debtors", "Creditors", "HumanResources", "MeterReading" })
            Assert.Contains("Telvonex.Promun.Modules." + name, modules);

        using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        // GetRequiredService throws if any of these shared services was not registered by the
        // discovery call.
        foreach (var type in new[] { typeof(IConnectionManager), typeof(ISdkConfigRepository), typeof(IConfigLookupRepository), typeof(IOutboxRepository),
                     typeof(IDatabaseConfigurationService), typeof(SchemaValidationService), typeof(SiteParameterAuditService), typeof(SiteParameterTablesService) })
            Assert.NotNull(scope.ServiceProvider.GetRequiredService(type));
    }
}
