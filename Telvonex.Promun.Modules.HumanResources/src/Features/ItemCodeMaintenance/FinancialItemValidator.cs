/*
 * Enforces field rules for a financial item. ApplyFieldRulesAndDefaults returns a copy in which
 * fields that do not apply to the item's type or flags are cleared and a few defaults are filled
 * in. Validate throws on combinations the rules forbid. The three async checks ask the repository
 * about an item code and throw when it already exists, is missing, or is in use. Apart from the
 * repository and logger, the instance holds no state.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Exceptions;
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.ItemCodeMaintenance;

/// <summary>
/// Field-level validation and defaulting for FinancialItem (BFSI Source of Truth).
/// </summary>
internal sealed class FinancialItemValidator
{
    private readonly IHumanResourcesRepository _repository;
    private readonly ILogger _logger;

    public FinancialItemValidator(IHumanResourcesRepository repository, ILogger logger)
    {
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public FinancialItemDetail ApplyFieldRulesAndDefaults(FinancialItemDetail detail, bool isAdd)
    {
        // Each with expression makes a new copy, so the caller's detail is never modified and d
        // always holds the latest version.
        FinancialItemDetail d = detail;
        // Rule 1: Pair Item Code - only valid for Earning/Deduction
        if (d.ItemType is ItemType.Amount or ItemType.Hours or ItemType.LoanBalance)
        {
            d = d with { PairCode = 0 };
        }

        // Rule 2: Standard Amount - only valid for Amount type
        if (d.ItemType is not ItemType.Amount)
        {
            d = d with { StandardAmount = 0m };
        }

        // Rule 5: Condition validation
        if (d.ConditionType == 0)
        {
            // A zero condition type means there is no condition, so the pair code and both limits
            // are zeroed even if the caller sent values.
            d = d with { ConditionPairCode = 0, ConditionLowerLimit = 0m, ConditionUpperLimit = 0m };
        }

        // Rule 7: Costing = False must nullify all costing fields
        if (!d.Costing)
        {
            d = d with
            {
                CostDebitOrCredit = string.Empty,
                GlPrefix = string.Empty,
                GlSuffix = string.Empty,
                M2Suffix = string.Empty,
                Loan = string.Empty
            };
        }

        // M2Suffix: default to GlSuffix if not set when costing=true
        if (d.Costing && string.IsNullOrEmpty(d.M2Suffix))
        {
            // This runs after the costing-off reset, so it only fills M2Suffix for costing items;
            // for example, GlSuffix "40" with an empty M2Suffix yields M2Suffix "40".
            d = d with { M2Suffix = d.GlSuffix };
        }

        // Rule: commission=0 with vatable=true → reset to false and account to empty
        if (d.Commission == 0m)
        {
            // Any zero commission clears the account and the vatable flag, whatever their values.
            // A negative commission is left untouched here.
            d = d with { CommissionAccount = string.Empty, Vatable = false };
        }

        // Rule 3: Payslip Sequence
        if (isAdd && d.PayslipSequence == 0)
        {
            // This only applies on add: a zero sequence takes the item code, so item code 250
            // gives sequence 250. On update, a zero sequence is kept.
            d = d with { PayslipSequence = d.ItemCode };
        }

        return d;
    }

    public void Validate(FinancialItemDetail detail)
    {
        // Rule 8: Multi-Ref not allowed for allowance items
        if (detail.MultiRef && detail.ReconciliationType == ReconciliationType.Allowance)
        {
            throw new HumanResourcesValidationException("Multi-ref not allowed for allowance items");
        }

        // Rule: Payslip code validation (0 or 101-532)
        if (detail.PayslipCode != 0 && (detail.PayslipCode < 101 || detail.PayslipCode > 532))
        {
            throw new HumanResourcesValidationException("Payslip code must be 0 or 101–532");
        }

        // Rule: Reconciliation type validation
        if (detail.ReconciliationType < ReconciliationType.DoNotPrint || detail.ReconciliationType > ReconciliationType.Accrual)
        {
            throw new HumanResourcesValidationException("Reconciliation type must be 0–3");
        }

        // Rule: Costing validation
        if (detail.Costing)
        {
            // The comparison is exact and case-sensitive, so "d" or an empty string fails.
            if (detail.CostDebitOrCredit != "D" && detail.CostDebitOrCredit != "C")
            {
                throw new HumanResourcesValidationException("Cost debit/credit must be 'D' or 'C' when costing is active");
            }
            // A loan type alone satisfies this rule; the GL suffix is only required when Loan is
            // empty.
            if (string.IsNullOrEmpty(detail.Loan) && string.IsNullOrEmpty(detail.GlSuffix))
            {
                throw new HumanResourcesValidationException("Minor code (GL suffix) is required when costing is active and no loan type is specified");
            }
        }

        // Rule: Commission validation
        if (detail.Commission > 0m && string.IsNullOrEmpty(detail.CommissionAccount))
        {
            throw new HumanResourcesValidationException("Commission account is required when commission percentage is greater than 0");
        }
    }

    public async Task CheckDuplicateAsync(int itemCode, CancellationToken cancellationToken)
    {
        // This is the same existence query as CheckExistsAsync, with the opposite outcome: here a
        // present code is the failure.
        bool exists = await _repository.FinancialItemExistsAsync(itemCode, cancellationToken);
        if (exists)
        {
            throw new HumanResourcesValidationException($"Item code {itemCode} already exists");
        }
    }

    public async Task CheckExistsAsync(int itemCode, CancellationToken cancellationToken)
    {
        bool exists = await _repository.FinancialItemExistsAsync(itemCode, cancellationToken);
        if (!exists)
        {
            // This throws the not-found exception type rather than the validation one used by the
            // other checks.
            throw new HumanResourcesNotFoundException($"Item code {itemCode} not found");
        }
    }

    public async Task CheckNotInUseAsync(int itemCode, CancellationToken cancellationToken)
    {
        // The repository decides what counts as in use; this method only turns a true answer into
        // a validation failure.
        bool inUse = await _repository.FinancialItemInUseAsync(itemCode, cancellationToken);
        if (inUse)
        {
            throw new HumanResourcesValidationException($"Item code {itemCode} is in use and cannot be deleted");
        }
    }
}
