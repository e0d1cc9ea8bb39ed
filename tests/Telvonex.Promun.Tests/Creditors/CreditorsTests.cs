/*
 * Runs the creditors module through the static Crd entry points with services from
 * StandInDb.Services(), then checks the effect directly in the exd tables. Seed prepares the batch
 * counter and a fresh creditor. NewBatch opens an invoice batch on branch 7701 with a manual
 * total. The tests then add transactions, finalize batches or search, each using its own account
 * numbers and branches.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Shared.Configuration;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using Crd = Telvonex.Dalrofen.Modules.Creditors.Extensions.Creditors;

namespace Telvonex.Promun.Tests.Creditors;

/// <summary>
/// Creditors jobs through the module's static entry points, services registered as the program
/// does (module discovery), on the stand-in (exd, promun). Branches 77xx are this file's own.
/// </summary>
public class CreditorsTests
{
    static IServiceProvider Services() => StandInDb.Services();

    /// <summary>A creditor of branch 7701 and batch numbers above any another test may use.</summary>
    static void Seed(int account)
    {
        using (var promun = StandInDb.Open("promun"))
        {
            // Raises the CRD batch counter to 770000 when it is lower, so new batch numbers start
            // from there. When nothing was updated and no CRD row exists, one is inserted at
            // 770000. A counter already at or above 770000 is left alone. The ? markers are filled
            // by position, so n, s and m follow the SQL order.
            if (promun.Execute("UPDATE PUB.probcf SET \"batch-no\" = ? WHERE \"source\" = ? AND \"batch-no\" < ?", new { n = 770000, s = "CRD", m = 770000 }) == 0
                && promun.ExecuteScalar<int>("SELECT COUNT(*) FROM PUB.probcf WHERE \"source\" = ?", new { s = "CRD" }) == 0)
                promun.Execute("INSERT INTO PUB.probcf (\"source\", \"batch-no\", \"company\") VALUES (?, ?, 1)", new { s = "CRD", n = 770000 });
        }
        using var exd = StandInDb.Open("exd");
        // The creditor's crddcf rows are deleted before its crdamf row, and the creditor is
        // reinserted with active 0. Every run therefore starts from the same creditor.
        exd.Execute("DELETE FROM PUB.crddcf WHERE \"account\" = ?", new { account });
        exd.Execute("DELETE FROM PUB.crdamf WHERE \"account\" = ?", new { account });
        exd.Execute("INSERT INTO PUB.crdamf (\"br-code\", \"account\", \"name\", \"active\", \"company\") VALUES (?, ?, ?, 0, 1)",
            new { br = 7701, account, name = "Test Supplier " + account });
    }

    static Task<BatchHeader> NewBatch(IServiceProvider sp, decimal manualTotal) =>
        Crd.CreateBatchAsync(DateTime.Today, 7701, 1, BatchType.Invoice, manualTotal, sp);

    [Fact]
    public async Task Batch_with_two_invoices_finalizes_balanced()
    {
        Seed(770101);
        var sp = Services();
        var batch = await NewBatch(sp, 350.50m);
        // Invoice numbers carry the batch number, so each run's invoices differ. Since 100.25 +
        // 250.25 = 350.50 matches the manual total, finalizing balances with a difference of 0.
        foreach (var (invoice, amount) in new[] { ("INV-A" + batch.BatchNumber, 100.25m), ("INV-B" + batch.BatchNumber, 250.25m) })
            await Crd.AddTransaction().ToBatch(batch.BatchNumber).ForCreditor(770101)
                .WithInvoice(invoice, amount).OnDate(DateTime.Today.AddDays(-3)).ExecuteAsync(sp);
        // A capture outside this service leaves the stored total behind; finalizing recomputes it.
        using (var exd = StandInDb.Open("exd"))
            exd.Execute("UPDATE PUB.crdtcf SET \"comp-total\" = 0 WHERE \"batch-no\" = ?", new { batch.BatchNumber });

        var result = await Crd.FinalizeBatchAsync(batch.BatchNumber, sp);
        Assert.Equal("Balanced", result.Status);
        Assert.Equal(0m, result.Difference);

        var stored = await Crd.GetBatchAsync(batch.BatchNumber, sp);
        // The stored batch has status 'B', and its computer total is 350.50 again after being
        // zeroed above.
        Assert.Equal("B", stored!.BatchStatus);
        Assert.Equal(350.50m, stored.ComputerTotal);
        Assert.Equal(BatchType.Invoice, (BatchType)stored.BatchType);
    }

    [Fact]
    public async Task Creditor_search_stays_in_branch_skips_inactive_and_caps_at_500()
    {
        using (var exd = StandInDb.Open("exd"))
        {
            exd.Execute("DELETE FROM PUB.crdamf WHERE \"br-code\" = ?", new { br = 7702 });
            // generate_series adds 505 creditors, accounts 7720001 to 7720505. With the two below,
            // 506 have active 0, which is more than the 500 cap.
            exd.Execute("INSERT INTO PUB.crdamf (\"br-code\", \"account\", \"name\", \"active\") SELECT ?, 7720000 + g, 'Bulk ' || g, 0 FROM generate_series(1, ?) g",
                new { br = 7702, n = 505 });
            exd.Execute("INSERT INTO PUB.crdamf (\"br-code\", \"account\", \"name\", \"active\") VALUES (?, ?, ?, ?), (?, ?, ?, ?)",
                new { b1 = 7702, a1 = 7729998, n1 = "Zeta Works", s1 = 0, b2 = 7702, a2 = 7729999, n2 = "Zeta Closed", s2 = 99 });
        }
        var sp = Services();

        // With no search text the result stops at 500.
        Assert.Equal(500, (await Crd.SearchCreditorsAsync(null, sp, 7702)).Count);
        // Lower-case 'zeta' finds 'Zeta Works', while 'Zeta Closed' with active 99 is skipped;
        // branch 7703 finds neither.
        var zeta = Assert.Single(await Crd.SearchCreditorsAsync("zeta", sp, 7702));
        Assert.Equal(7729998m, zeta.AccountNumber);
        Assert.Empty(await Crd.SearchCreditorsAsync("zeta", sp, 7703));
    }

    [Fact]
    public async Task Posted_batch_and_unknown_creditor_are_refused()
    {
        Seed(770102);
        var sp = Services();
        var batch = await NewBatch(sp, 10m);

        // Creditor 770199 is never seeded, so adding an invoice for it is refused.
        await Assert.ThrowsAsync<CreditorsValidationException>(() => Crd.AddTransaction().ToBatch(batch.BatchNumber)
            .ForCreditor(770199).WithInvoice("X1", 10m).OnDate(DateTime.Today).ExecuteAsync(sp));

        using (var exd = StandInDb.Open("exd"))
            exd.Execute("UPDATE PUB.crdtcf SET \"batch-status\" = ? WHERE \"batch-no\" = ?", new { s = "P", n = batch.BatchNumber });
        var ex = await Assert.ThrowsAsync<CreditorsValidationException>(() => Crd.FinalizeBatchAsync(batch.BatchNumber, sp));
        Assert.Contains("posted", ex.Message);
    }
}
