/*
 * Builds one employee's payslip for a given month. It normalises the requested date to the first
 * of its month, loads the employee, then loads payslip lines for that employee's pay frequency and
 * month. It totals the lines by reconciliation type and wraps everything in a Payslip. An unknown
 * employee code gives a response whose payslip is null.
 */
using Telvonex.Dalrofen.Modules.HumanResources.Persistence;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPayslip;

/// <summary>
/// Handler for the GetPayslip vertical slice.
/// </summary>
internal class GetPayslipHandler(
    IHumanResourcesRepository repository,
    ILogger<GetPayslipHandler> logger)
    : IHandler<GetPayslipQuery, GetPayslipResponse>
{
    private readonly IHumanResourcesRepository _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    private readonly ILogger<GetPayslipHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// The day and time of any supplied date are dropped, so every request for the same month
    /// resolves to the same first-of-month value.
    /// </summary>
    public async Task<GetPayslipResponse> HandleAsync(
        GetPayslipQuery request,
        CancellationToken cancellationToken = default)
    {
        // Resolve target month - default to the first of the current month.
        var targetDate = request.TargetDate.HasValue
            ? new DateTime(request.TargetDate.Value.Year, request.TargetDate.Value.Month, 1)
            : new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        _logger.LogDebug(
            "Getting payslip for employee {EmpCode}, target month {TargetDate:yyyy-MM}",
            request.EmpCode, targetDate);

        var employee = await _repository.GetEmployeeByCodeAsync(request.EmpCode, false, cancellationToken);

        // A missing employee ends the call here, before any payslip lines are requested.
        if (employee == null)
        {
            _logger.LogDebug("Employee not found: {EmpCode}", request.EmpCode);
            return new GetPayslipResponse(Payslip: null);
        }

        // The employee record's own code and pay frequency drive this lookup. The current-period
        // flag comes from the repository and is passed through unchanged.
        var (lines, isCurrentPeriod) = await _repository.GetPayslipLinesAsync(
            employee.EmpCode, employee.PayFrequency, targetDate, cancellationToken);

        _logger.LogDebug(
            "Retrieved {Count} payslip lines for employee {EmpCode} (IsCurrentPeriod={IsCurrentPeriod})",
            lines.Count, employee.EmpCode, isCurrentPeriod);

        // Only three reconciliation types are summed; lines of any other type are ignored, and no
        // lines gives all zeros. Example: allowances 1000, deductions 300 and accruals 150 give
        // Gross 1000, TotalDeductions 300, EmployerContributions 150 and NetPay 700, because
        // accruals do not reduce net pay.
        var totals = new Domain.HumanResources.PayslipTotals
        {
            Gross = lines.Where(l => l.ReconciliationType == Domain.HumanResources.ReconciliationType.Allowance).Sum(l => l.AmountThisPeriod),
            TotalDeductions = lines.Where(l => l.ReconciliationType == Domain.HumanResources.ReconciliationType.Deduction).Sum(l => l.AmountThisPeriod),
            EmployerContributions = lines.Where(l => l.ReconciliationType == Domain.HumanResources.ReconciliationType.Accrual).Sum(l => l.AmountThisPeriod),
            NetPay = lines.Where(l => l.ReconciliationType == Domain.HumanResources.ReconciliationType.Allowance).Sum(l => l.AmountThisPeriod)
                   - lines.Where(l => l.ReconciliationType == Domain.HumanResources.ReconciliationType.Deduction).Sum(l => l.AmountThisPeriod),
        };

        // A missing post or bank name becomes an empty string rather than null.
        var payslip = new Domain.HumanResources.Payslip
        {
            EmpCode = employee.EmpCode,
            FullName = employee.FullName,
            PayFrequency = employee.PayFrequency,
            Department = employee.DepartmentName,
            Function = employee.Post?.FunctionDescription ?? string.Empty,
            BankName = employee.BankName ?? string.Empty,
            IdNumber = employee.IdNumber,
            TaxNumber = employee.TaxNumber,
            IsCurrentPeriod = isCurrentPeriod,
            TargetDate = targetDate,
            Lines = lines,
            Totals = totals,
        };

        return new GetPayslipResponse(payslip);
    }
}
