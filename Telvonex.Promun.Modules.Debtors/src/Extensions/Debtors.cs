using Telvonex.Dalrofen.Modules.Debtors.Domain.Builders;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Persistence;
using Telvonex.Dalrofen.Modules.Debtors.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Debtors.Extensions;

/// <summary>
/// Static entry point of the Debtors module: statements, invoices, enquiries and billing periods.
/// Services are resolved from the caller's (scoped) provider.
/// </summary>
public static class Debtors
{
    /// <summary>
    /// Statements for the inclusive account range start..end.
    /// </summary>
    public static StatementRequestBuilder StatementsForAccounts(decimal startAccount, decimal endAccount)
        => new StatementRequestBuilder().WithAccountRange(startAccount, endAccount);

    /// <summary>
    /// An invoice (a one-account statement) for one transaction of the account.
    /// </summary>
    public static InvoiceRequestBuilder Invoice(decimal accountNumber)
        => new InvoiceRequestBuilder().ForAccount(accountNumber);

    /// <summary>
    /// Enquiries on one account.
    /// </summary>
    public static EnquiryRequestBuilder Enquiry(decimal accountNumber) => new(accountNumber);

    /// <summary>
    /// The latest <paramref name="count"/> billing periods, newest first, from the billing periods cache.
    /// </summary>
    public static Task<IReadOnlyList<BillingCycle>> GetBillingPeriodsAsync(
        IServiceProvider serviceProvider, int count = 12, CancellationToken cancellationToken = default)
        => serviceProvider.GetRequiredService<IBillingPeriodsCache>().GetBillingPeriodsAsync(count, cancellationToken);

    /// <summary>
    /// The latest billing period in the history file, or null when there is none.
    /// </summary>
    public static async Task<BillingCycle?> GetLatestBillingPeriodAsync(
        IServiceProvider serviceProvider, CancellationToken cancellationToken = default)
        => await serviceProvider.GetRequiredService<IConfigurationRepository>().GetLatestBillingPeriodAsync(cancellationToken);
}
