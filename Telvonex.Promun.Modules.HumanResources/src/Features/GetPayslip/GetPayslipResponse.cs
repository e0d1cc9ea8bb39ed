using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetPayslip;

/// <summary>
/// Response containing the payslip.
/// </summary>
internal record GetPayslipResponse(Payslip? Payslip);
