using System.Globalization;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;
using Telvonex.Dalrofen.Modules.MeterReading.Exceptions;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using Mr = Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading;

namespace Telvonex.Promun.Tests.MeterReading;

/// <summary>
/// Meter reading jobs through the module's static entry point, services registered as the program
/// does, on the stand-in (inc). Accounts 88xxxx are this file's own.
/// </summary>
public class MeterReadingTests
{
    static IServiceProvider Services() => StandInDb.Services();

    /// <summary>An active account with two meters whose last readings were 100 and 40 ten days ago.</summary>
    static void Seed(decimal account)
    {
        using var inc = StandInDb.Open("inc");
        // Clearing all three tables for the account is what makes reruns repeatable, since
        // submitted readings would otherwise remain from the previous run.
        inc.Execute("DELETE FROM PUB.muncmf WHERE \"acc\" = ?", new { account });
        inc.Execute("DELETE FROM PUB.munrmf WHERE \"acc\" = ?", new { account });
        inc.Execute("DELETE FROM PUB.munrhf WHERE \"acc\" = ?", new { account });
        // The ? marks bind in the order of the anonymous object's properties, not by name, so "no"
        // and "name" only need to be in column order.
        inc.Execute("INSERT INTO PUB.muncmf (\"acc\", \"st-no\", \"st-name\", \"active\", \"company\") VALUES (?, ?, ?, 1, 0)", new { account, no = "12", name = "Main Road" });
        var lastRead = DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd");
        // Meter ids come from the account's last five digits: 880101 % 100000 = 80101, giving
        // 801011 for E880101 and 801012 for W880101. The read and read-date columns hold
        // semicolon-separated lists, and the tests treat the last element (100 or 40, dated ten
        // days ago) as the previous reading.
        foreach (var (meter, id, read) in new[] { ("E" + account, (int)(account % 100000) * 10 + 1, 100m), ("W" + account, (int)(account % 100000) * 10 + 2, 40m) })
            inc.Execute("INSERT INTO PUB.munrmf (\"acc\", \"meter-no\", \"meter-id\", \"ew\", \"read\", \"read-date\", \"company\") VALUES (?, ?, ?, ?, ?, ?, 0)",
                new { account, meter, id, ew = meter[..1], read = "90;" + read, date = "?;" + lastRead });
    }

    [Fact]
    public async Task Submitting_readings_saves_each_meter_and_works_out_consumption()
    {
        Seed(880101);
        var sp = Services();
        // Expected consumption is the new reading minus the seeded one: 150 − 100 = 50 and 45.5 −
        // 40 = 5.5.
        var result = await Mr.Submit().ForAccount("880101").OnDate(DateTime.Today)
            .WithReading("E880101", 150m).WithReading("W880101", 45.5m).ExecuteAsync(sp);

        Assert.True(result.IsSuccess);
        // Ordering by meter number puts E before W, matching the expected array.
        Assert.Equal(new[] { 50m, 5.5m }, result.Consumptions.OrderBy(c => c.MeterNumber).Select(c => c.Consumption));
        Assert.All(result.Consumptions, c => Assert.Equal(DateTime.Today.AddDays(-10), c.PreviousReadingDate));
        var meters = await Mr.GetMetersForAccountAsync("880101", sp);
        // The assertion relies on GetMetersForAccountAsync returning the E meter before the W
        // meter.
        Assert.Equal(new[] { 150m, 45.5m }, meters.Select(m => m.CurrentReading));
        Assert.Equal(new[] { 100m, 40m }, meters.Select(m => m.PreviousReading));

        // A second reading on the same day replaces the first, still measured from the old reading.
        await Mr.Submit().ForAccount("880101").OnDate(DateTime.Today).WithReading("E880101", 160m).ExecuteAsync(sp);
        var readings = await Mr.GetRecentReadingsAsync("880101", "E880101", sp);
        var latest = Assert.Single(readings);
        // Single proves the reading was replaced rather than added, and 60 = 160 − 100 shows it is
        // still measured against the seeded reading, not against 150.
        Assert.Equal((160m, 60m), (latest.NewReading, latest.Consumption));
    }

    [Fact]
    public async Task Stored_decimal_readings_read_back_under_a_comma_decimal_culture()
    {
        // de-DE uses a comma as its decimal separator, so 45.5 only reads back correctly if the
        // module stores and parses readings independently of the current culture.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        Seed(880104);
        var sp = Services();
        await Mr.Submit().ForAccount("880104").OnDate(DateTime.Today).WithReading("W880104", 45.5m).ExecuteAsync(sp);

        var meters = await Mr.GetMetersForAccountAsync("880104", sp);
        // Index 1 is the W meter, which is seeded with 40.
        Assert.Equal((45.5m, 40m), (meters[1].CurrentReading, meters[1].PreviousReading));
    }

    [Fact]
    public async Task Recent_readings_come_most_recent_first()
    {
        Seed(880102);
        var sp = Services();
        await Mr.Submit().ForAccount("880102").OnDate(DateTime.Today.AddDays(-5)).WithReading("E880102", 120m).ExecuteAsync(sp);
        await Mr.Submit().ForAccount("880102").OnDate(DateTime.Today).WithReading("E880102", 130m).ExecuteAsync(sp);

        var readings = await Mr.GetRecentReadingsAsync("880102", "E880102", sp);
        Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(-5) }, readings.Select(r => r.ReadingDate));
        // 130 − 120 = 10 over the five days between the two submissions.
        Assert.Equal((10m, 5), (readings[0].CalculatedConsumption, readings[0].DaysSincePreviousReading));
    }

    [Fact]
    public async Task Bulk_submission_saves_good_accounts_and_reports_refused_ones()
    {
        Seed(880103);
        using (var inc = StandInDb.Open("inc"))
        {
            inc.Execute("DELETE FROM PUB.munrea WHERE code IN (7301, 7302)");
            // Deleting the codes first lets the insert succeed on every run.
            inc.Execute("INSERT INTO PUB.munrea (code, reason) VALUES (7301, 'Estimated'), (7302, 'Corrected')");
        }
        var sp = Services();
        // Account 889999 is never seeded, so it is refused. 880103 appears twice on the same date,
        // and results come back in submission order.
        var result = await Mr.BulkSubmit()
            .ForAccount("880103", DateTime.Today, [new MeterReadingInput("W880103", 41m, "7301")])
            .ForAccount("889999", DateTime.Today, [new MeterReadingInput("W889999", 1m, null)])
            .ForAccount("880103", DateTime.Today, [new MeterReadingInput("W880103", 42m, "7302")])
            .ExecuteAsync(sp);

        // TotalAccounts counts entries rather than distinct accounts, so the repeated 880103
        // counts twice.
        Assert.Equal((3, 2, 1), (result.TotalAccounts, result.SuccessfulAccounts, result.FailedAccounts));
        Assert.Equal((1m, "7301"), (Assert.Single(result.Results[0].Consumptions!).Consumption, result.Results[0].Consumptions!.Single().ReasonCode));
        Assert.False(result.Results[1].IsSuccess);
        // The second entry for the account replaces the first reading and echoes its own reason.
        var second = Assert.Single(result.Results[2].Consumptions!);
        // 42 − 40 = 2: the second entry is measured from the seeded reading, not from the 41 it
        // replaced.
        Assert.Equal((2m, "7302", DateTime.Today.AddDays(-10)), (second.Consumption, second.ReasonCode, second.PreviousReadingDate));
        // The account that was refused still cannot accept readings.
        Assert.False(await Mr.CanAcceptReadingsAsync("889999", sp));
    }

    [Fact]
    public async Task Validation_refuses_unknown_meters_early_dates_and_unknown_reason_codes()
    {
        Seed(880104);
        var sp = Services();
        // There is no X meter; the seed creates only E and W meters.
        await Assert.ThrowsAsync<MeterNotFoundException>(() =>
            Mr.Submit().ForAccount("880104").OnDate(DateTime.Today).WithReading("X880104", 1m).ExecuteAsync(sp));
        // Twenty days ago is earlier than the last reading, which was ten days ago.
        await Assert.ThrowsAsync<InvalidReadingDateException>(() =>
            Mr.Submit().ForAccount("880104").OnDate(DateTime.Today.AddDays(-20)).WithReading("E880104", 101m).ExecuteAsync(sp));
        // 9876 is not one of the reason codes inserted into munrea.
        await Assert.ThrowsAsync<InvalidReasonCodeException>(() =>
            Mr.Submit().ForAccount("880104").OnDate(DateTime.Today).WithReading("E880104", 101m, "9876").ExecuteAsync(sp));
    }
}
