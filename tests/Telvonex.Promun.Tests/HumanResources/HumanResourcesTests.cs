/*
 * Seeds an employee with a department, post, function and three pay items in the hrs database,
 * then calls the HumanResources module's static entry points with services built the way the
 * program builds them. The tests cover the employee lookup, payslip totals, updating a standard
 * amount together with its audit row, and adding or deleting a financial item. Every test starts
 * with Seed, which deletes and recreates its rows, so the tests do not depend on each other's
 * leftovers.
 */
using System.Data.Odbc;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Contracts.Modules;
using Telvonex.Dalrofen.DI;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Exceptions;
using Xunit;
using Hr = Telvonex.Dalrofen.Modules.HumanResources.Extensions.HumanResources;

namespace Telvonex.Promun.Tests.HumanResources;

/// <summary>
/// HR jobs through the module's static entry points, services registered as the program does
/// (AddPromunSdkWithAutoDiscovery, which discovers the module), against the PostgreSQL stand-in (hrs database). Codes 8810x/87x are this file's own.
/// </summary>
public class HumanResourcesTests
{
    static readonly string Cs = Environment.GetEnvironmentVariable("PROMUN_HRS_CS")
        ?? "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=55433;Database=hrs;Uid=promun;Pwd=promun;BoolsAsChar=0;SSLmode=disable";

    /// <summary>
    /// Each call builds a new container with an empty configuration and returns the provider of a
    /// scope created from it.
    /// </summary>
    static IServiceProvider Services()
    {
        var services = new ServiceCollection().AddLogging();
        services.AddPromunSdkWithAutoDiscovery(c => { c.HrsConnectionString = Cs; c.MaxConcurrentConnections = 10; },
            new ConfigurationBuilder().Build());
        return services.BuildServiceProvider().CreateScope().ServiceProvider;
    }

    /// <summary>
    /// Returns an already opened connection, and the caller disposes it.
    /// </summary>
    static OdbcConnection Db()
    {
        var cn = new OdbcConnection(Cs);
        cn.Open();
        return cn;
    }

    /// <summary>Employee in a department and post (function 881), with three pay items (allowance, deduction, accrual).</summary>
    static void Seed(int emp)
    {
        using var cn = Db();
        // Rows for this employee go first, then the shared department 8810, function 881 and items
        // 871–879 are dropped and rebuilt, so every Seed call resets them to the same state.
        foreach (var t in new[] { "paypmf", "payfdf", "payfhf" })
            cn.Execute($"DELETE FROM PUB.{t} WHERE \"emp-code\" = ?", new { emp });
        cn.Execute("DELETE FROM PUB.paystdaf WHERE \"emp-code\" = ?", new { emp });
        cn.Execute("DELETE FROM PUB.paydpt WHERE \"code\" = ?", new { c = 8810 });
        cn.Execute("DELETE FROM PUB.paypost WHERE \"grad-nr\" = ?", new { g = "HRT" + emp });
        cn.Execute("DELETE FROM PUB.payicf WHERE \"item-code\" BETWEEN ? AND ?", new { a = 871, b = 879 });
        cn.Execute("DELETE FROM PUB.payfunc WHERE \"function\" = 881");
        cn.Execute("INSERT INTO PUB.paydpt (\"code\", \"descrip\") VALUES (?, ?)", new { c = 8810, d = "HR Test Dept" });
        cn.Execute("INSERT INTO PUB.payfunc (\"function\", \"func-descr\") VALUES (881, 'Finance')");
        cn.Execute("INSERT INTO PUB.paypost (\"grad-nr\", \"occupation\", \"dept\", \"major\", \"function\") VALUES (?, ?, ?, ?, 881)",
            new { g = "HRT" + emp, o = "Clerk", d = 8810, m = "HRM" });
        cn.Execute("INSERT INTO PUB.paypmf (\"emp-code\", \"surname\", \"first-names\", \"id-no\", \"dept\", \"grad-nr\", \"leave-ind\", \"pay-freq\", \"start-date\") VALUES (?, ?, ?, ?, ?, ?, 0, 'M', ?)",
            new { emp, s = "Dlamini", f = "Thandi", id = "ID" + emp, d = 8810, g = "HRT" + emp, sd = new DateTime(2020, 1, 1) });
        // Recon 1, 2 and 3 give the three kinds named in the summary (allowance, deduction,
        // accrual), and each item's payslip sequence is set to its own code.
        foreach (var (code, descrip, recon) in new[] { (871, "Salary", 1), (872, "Pension", 2), (873, "Employer Pension", 3) })
            cn.Execute("INSERT INTO PUB.payicf (\"item-code\", \"descrip\", \"item-type\", \"recon\", \"payslip-seq\") VALUES (?, ?, 1, ?, ?)",
                new { code, descrip, recon, seq = code });
    }

    [Fact]
    public async Task Employee_by_code_comes_with_post_and_department()
    {
        Seed(88101);
        var sp = Services();
        // Auto-discovery has to have registered the module, or the static entry points below would
        // have nothing to run against.
        Assert.Contains(sp.GetServices<IModule>(), m => m.ModuleName == "HumanResources");
        var e = await Hr.GetEmployeeAsync(88101, sp);
        Assert.NotNull(e);
        Assert.Equal("Dlamini", e!.Surname.Trim());
        Assert.Equal("HR Test Dept", e.DepartmentName);
        Assert.Equal("HRT88101", e.Post?.GradeNumber);
        Assert.Equal("Clerk", e.Post?.Occupation);
        // Employee 88199 is never seeded, so the lookup yields null instead of throwing.
        Assert.Null(await Hr.GetEmployeeAsync(88199, sp));
    }

    [Fact]
    public async Task Payslip_totals_add_up()
    {
        Seed(88102);
        // The run date is the 5th of the current month, and the test expects IsCurrentPeriod to be
        // false for it.
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 5);
        using (var cn = Db())
            foreach (var (item, amt) in new[] { (871, 10000m), (872, 2500m), (873, 800m) })
                cn.Execute("INSERT INTO PUB.payfhf (\"emp-code\", \"pay-freq\", \"item-code\", \"ref\", \"amt-tp\", \"run-date\") VALUES (?, 'M', ?, '', ?, ?)",
                    new { emp = 88102, item, amt, d = month });
        // Net pay of 7500 is the gross of 10000 minus the 2500 deduction; the 800 employer
        // contribution is totalled separately and is not subtracted.
        var p = await Hr.GetPayslipAsync(88102, Services(), month);
        Assert.NotNull(p);
        Assert.Equal(3, p!.Lines.Count);
        Assert.Equal("Finance", p.Function);
        Assert.False(p.IsCurrentPeriod);
        Assert.Equal(10000m, p.Totals.Gross);
        Assert.Equal(2500m, p.Totals.TotalDeductions);
        Assert.Equal(800m, p.Totals.EmployerContributions);
        Assert.Equal(7500m, p.Totals.NetPay);
    }

    [Fact]
    public async Task Set_standard_amount_stores_value_and_writes_audit()
    {
        Seed(88103);
        using var cn = Db();
        // A standard amount of 100 already exists, so the call below updates it: OldAmount is 100
        // and WasAdded is false.
        cn.Execute("INSERT INTO PUB.payfdf (\"pay-freq\", \"emp-code\", \"item-code\", \"ref\", \"std-amt\") VALUES ('M', ?, ?, '', ?)",
            new { emp = 88103, item = 871, amt = 100m });
        var r = await Hr.SetStandardAmountAsync(88103, 871, "", 150m, Services());
        Assert.Equal(100m, r.OldAmount);
        Assert.False(r.WasAdded);
        Assert.Equal(150m, cn.ExecuteScalar<decimal>("SELECT \"std-amt\" FROM PUB.payfdf WHERE \"emp-code\" = ? AND \"item-code\" = ?", new { emp = 88103, item = 871 }));
        // The audit row keeps both the previous amount (100) and the new one (150).
        var audit = cn.QuerySingle("SELECT \"old-amt\" AS o, \"std-amt\" AS n FROM PUB.paystdaf WHERE \"emp-code\" = ?", new { emp = 88103 });
        Assert.Equal(100m, (decimal)audit.o);
        Assert.Equal(150m, (decimal)audit.n);
    }

    [Fact]
    public async Task Financial_item_add_then_delete_and_in_use_refused()
    {
        Seed(88104);
        var sp = Services();
        // Item 875 falls inside the 871–879 range that Seed deletes, so the next run removes it
        // again if this test stops partway.
        var code = await Hr.AddFinancialItemAsync(new FinancialItemDetail { ItemCode = 875, Description = "Bonus", ItemType = ItemType.Amount, ReconciliationType = ReconciliationType.Allowance, StandardAmount = 12.5m }, sp);
        var detail = await Hr.GetFinancialItemDetailAsync(code, sp);
        Assert.Equal("Bonus", detail.Description);
        Assert.Equal(ItemType.Amount, detail.ItemType);
        Assert.Equal(875, detail.PayslipSequence);
        await Hr.DeleteFinancialItemAsync(875, sp);
        Assert.Null(await Hr.GetFinancialItemAsync(875, sp));

        // A payfdf row for item 872 puts it in use, so the delete below must fail with a
        // validation error and leave the item in place.
        using (var cn = Db())
            cn.Execute("INSERT INTO PUB.payfdf (\"pay-freq\", \"emp-code\", \"item-code\", \"ref\", \"std-amt\") VALUES ('M', ?, ?, '', 1)", new { emp = 88104, item = 872 });
        await Assert.ThrowsAsync<HumanResourcesValidationException>(() => Hr.DeleteFinancialItemAsync(872, sp));
        Assert.NotNull(await Hr.GetFinancialItemAsync(872, sp));
    }
}
