using Dapper;
using Telvonex.Dalrofen.GrpcService.Common;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using Dbt = Telvonex.Dalrofen.GrpcService.Debtors;

namespace Telvonex.Promun.Tests.Host;

/// <summary>Debtors calls through the real Program; account 990701 and balance type 9971 are this file's own.</summary>
[Collection("host")]
public class DebtorsGrpcTests(HostFactory host)
{
    [Fact]
    public async Task Empty_minimum_balance_is_unset_and_age_analysis_carries_a_currency()
    {
        using (var inc = StandInDb.Open("inc"))
        {
            inc.Execute("DELETE FROM PUB.muncmf WHERE \"acc\" = ?", new { a = 990701 });
            inc.Execute("DELETE FROM PUB.munbmf WHERE \"acc\" = ?", new { a = 990701 });
            inc.Execute("DELETE FROM PUB.muntyp WHERE \"bmf-type\" = ?", new { t = 9971 });
            inc.Execute("INSERT INTO PUB.muntyp (\"bmf-type\", \"des-eng\", \"age-limit\", \"arrear-occur\") VALUES (?, 'Host Rates', 5, 1)", new { t = 9971 });
            inc.Execute("INSERT INTO PUB.muncmf (\"acc\", \"name\", \"lang\", \"active\", \"print-acc\", \"balance\", \"company\") VALUES (?, 'Host Debtor', 'E', 1, 1, 30, 0)", new { a = 990701 });
            inc.Execute("INSERT INTO PUB.munbmf (\"acc\", \"type\", \"bal\", \"interest\", \"collect\", \"company\") VALUES (?, ?, '30', '0', '0', 0)", new { a = 990701, t = 9971 });
        }
        var client = new Dbt.DebtorsService.DebtorsServiceClient(host.Channel());
        // Using the same value as start and end account narrows the statement run to the one
        // seeded account.
        var acc = new NullableDecimal { Value = "990701" };
        var today = DateTime.Today;

        // MinimumBalance is an empty NullableDecimal, which the test name treats as unset; the
        // seeded account must still come back.
        using var call = client.GenerateStatements(new Dbt.GenerateStatementsRequest
        {
            StartAccount = acc, EndAccount = acc, MinimumBalance = new NullableDecimal(),
            StatementDate = new Timestamp { Year = today.Year, Month = today.Month, Day = today.Day },
        });
        // MoveNext has to return true before Current can be read.
        Assert.True(await call.ResponseStream.MoveNext(CancellationToken.None));
        Assert.Equal("990701", call.ResponseStream.Current.Consumer.AccountNumber);

        var age = (await client.GetAgeAnalysisAsync(new Dbt.GetAgeAnalysisRequest { AccountNumber = acc })).AgeAnalysis;
        // The seeded bal is the text '30', and the total comes back formatted as "30.00".
        Assert.Equal(("30.00", "ZWG"), (age.Total.Amount, age.Total.Currency));
    }
}
