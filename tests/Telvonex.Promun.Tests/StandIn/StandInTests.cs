using System.Data;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Telvonex.Dalrofen.Modules.Creditors;
using Telvonex.Dalrofen.Shared.Connection;
using Xunit;
using CreditorsApi = Telvonex.Dalrofen.Modules.Creditors.Extensions.Creditors;

namespace Telvonex.Promun.Tests.StandIn;

public class StandInTests
{
    [Fact]
    public async Task ConnectionManager_opens_the_named_database_and_frees_the_session_slot_on_dispose()
    {
        var config = StandInDb.Configuration();
        // The limiter counts open sessions per database name: the count is 1 while the connection
        // is held and 0 after it is disposed.
        var limiter = new DatabaseSessionLimiter(config);
        var manager = new ConnectionManager(config, limiter, NullLogger<ConnectionManager>.Instance);

        using (var connection = await manager.GetConnectionAsync("hrs"))
        {
            Assert.Equal(ConnectionState.Open, connection.State);
            Assert.Equal("hrs", connection.Database);
            Assert.Equal(1, limiter.InUse("hrs"));
        }

        Assert.Equal(0, limiter.InUse("hrs"));
    }

    [Fact]
    public async Task Select_top_runs_through_the_proxy_and_caps_the_rows()
    {
        // Branch 9471 keeps these rows apart from other data, and the same delete clears them both
        // before and after the test.
        const int branch = 9471;
        using var db = StandInDb.Open("exd");
        const string delete = "DELETE FROM PUB.crdamf WHERE \"br-code\" = ?";
        db.Execute(delete, new { branch });
        using (var tx = db.BeginTransaction())
        {
            // Dapper runs the insert once for each of the 501 elements, and all of them commit
            // together in the transaction.
            db.Execute("INSERT INTO PUB.crdamf (\"br-code\", \"account\", \"name\", \"active\") VALUES (?, ?, ?, ?)",
                Enumerable.Range(1, 501).Select(i => new { branch, account = i, name = $"StandIn Top {i}", active = 1 }), tx);
            tx.Commit();
        }

        try
        {
            // LookupsRepository: SELECT TOP 500 ... FROM PUB.crdamf ... ORDER BY "account"
            var found = await CreditorsApi.SearchCreditorsAsync("standin top", StandInDb.Services(), branch);
            // All 501 names match the lowercase search term, yet only 500 come back, which shows
            // the cap is applied.
            Assert.Equal(500, found.Count);
        }
        finally
        {
            // Runs in finally, so the 501 rows are removed even when the assertion fails.
            db.Execute(delete, new { branch });
        }
    }
}
