/*
 * Converts human-resources domain objects into gRPC message records. Each method builds one new
 * message from one domain object and keeps no state between calls. Most amounts become two-decimal
 * strings in the invariant culture, but the payslip, standard-amount and financial-item methods
 * send amounts as doubles and enum values as integers. Nullable dates are set only when present,
 * and ToProtoEmployee calls ToProtoPost for the nested post. The financial-item detail is the only
 * type mapped both ways, and the reverse mapping rebuilds its code lists at fixed lengths.
 */
using System.Globalization;
using System.Linq;
using Telvonex.Dalrofen.GrpcService;
using Telvonex.Dalrofen.GrpcService.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps HumanResources domain entities to Protocol Buffer messages.
/// </summary>
public static class HumanResourcesMapper
{
    /// <summary>
    /// Builds the record in one object initializer, then adds the nullable dates and the post.
    /// Nullable text fields such as EmployeeTypeDescription, BankName and the disability fields are
    /// coalesced to an empty string, so null never reaches the message. Notch and
    /// StandardHoursPerPeriod use "F2" with the invariant culture, so 7.5 becomes "7.50" with a
    /// period whatever the server culture is. Status, Gender, MaritalStatus, Language and
    /// PaymentMethod are sent as their ToString text.
    /// </summary>
    public static EmployeeRecord ToProtoEmployee(Employee employee)
    {
        // StartDate goes to TimestampMapper directly. The dates after the initializer are
        // nullable, and each is mapped only inside its own HasValue check.
        var record = new EmployeeRecord
        {
            EmpCode = employee.EmpCode,
            Surname = employee.Surname,
            FirstNames = employee.FirstNames,
            Initials = employee.Initials,
            Title = employee.Title,
            IdNumber = employee.IdNumber,
            TaxNumber = employee.TaxNumber,
            PassportNumber = employee.PassportNumber,
            FullName = employee.FullName,
            DisplayName = employee.DisplayName,
            Status = employee.Status.ToString(),
            StartDate = TimestampMapper.ToProto(employee.StartDate),
            IsActive = employee.IsActive,
            IsTerminated = employee.IsTerminated,

            PayrollSystem = employee.PayrollSystem,
            DepartmentCode = employee.DepartmentCode,
            DepartmentName = employee.DepartmentName,
            PostGrade = employee.PostGrade,
            Occupation = employee.Occupation,
            SalaryScale = employee.SalaryScale,
            Notch = employee.Notch.ToString("F2", CultureInfo.InvariantCulture),
            EmployeeType = employee.EmployeeType,
            EmployeeTypeDescription = employee.EmployeeTypeDescription ?? string.Empty,

            Gender = employee.Gender.ToString(),
            MaritalStatus = employee.MaritalStatus.ToString(),
            Language = employee.Language.ToString(),

            PaymentMethod = employee.PaymentMethod.ToString(),
            PayFrequency = employee.PayFrequency,
            PayPoint = employee.PayPoint,
            PayPointName = employee.PayPointName ?? string.Empty,
            StandardHoursPerPeriod = employee.StandardHoursPerPeriod.ToString("F2", CultureInfo.InvariantCulture),

            BankCode = employee.BankCode,
            BankName = employee.BankName ?? string.Empty,
            BankAccountNumber = employee.BankAccountNumber,
            AccountType = employee.AccountType,

            DisabilityCode = employee.DisabilityCode ?? string.Empty,
            DisabilityDescription = employee.DisabilityDescription ?? string.Empty,

            Email = employee.Email,
            CellPhone = employee.CellPhone,
            WorkPhone = employee.WorkPhone,
            Address1 = employee.Address1,
            Address2 = employee.Address2,
            Address3 = employee.Address3,
            PostalCode = employee.PostalCode
        };

        // Optional dates
        if (employee.LeaveDate.HasValue)
        {
            // When LeaveDate is null the message field is never assigned, so a client sees no
            // timestamp instead of a default one. The four dates that follow work the same way.
            record.LeaveDate = TimestampMapper.ToProto(employee.LeaveDate.Value);
        }

        if (employee.AppointmentDate.HasValue)
        {
            record.AppointmentDate = TimestampMapper.ToProto(employee.AppointmentDate.Value);
        }

        if (employee.IncrementDate.HasValue)
        {
            record.IncrementDate = TimestampMapper.ToProto(employee.IncrementDate.Value);
        }

        if (employee.ContractEndDate.HasValue)
        {
            record.ContractEndDate = TimestampMapper.ToProto(employee.ContractEndDate.Value);
        }

        if (employee.BirthDate.HasValue)
        {
            record.BirthDate = TimestampMapper.ToProto(employee.BirthDate.Value);
        }
        
        // Map Post if available
        if (employee.Post != null)
        {
            // The nested post is built by the same ToProtoPost used on its own, so Hours and
            // FunctionDescription are formatted alike in both places. With no Post, record.Post
            // stays unset.
            record.Post = ToProtoPost(employee.Post);
        }

        return record;
    }

    /// <summary>
    /// Formats all five day quantities with "F2" in the invariant culture, so 3 becomes "3.00" and
    /// 12.25 stays "12.25". The two credit dates are added only when they have values.
    /// </summary>
    public static LeaveBalanceRecord ToProtoLeaveBalance(LeaveBalance balance)
    {
        var record = new LeaveBalanceRecord
        {
            EmpCode = balance.EmpCode,
            LeaveType = balance.LeaveType,
            LeaveTypeDescription = balance.LeaveTypeDescription,
            FullDays = balance.FullDays.ToString("F2", CultureInfo.InvariantCulture),
            HalfDays = balance.HalfDays.ToString("F2", CultureInfo.InvariantCulture),
            CompensationDays = balance.CompensationDays.ToString("F2", CultureInfo.InvariantCulture),
            CompensationTotal = balance.CompensationTotal.ToString("F2", CultureInfo.InvariantCulture),
            TotalAvailableDays = balance.TotalAvailableDays.ToString("F2", CultureInfo.InvariantCulture),
            PayFrequency = balance.PayFrequency,
            PayrollSystem = balance.PayrollSystem
        };

        if (balance.LastCreditDate.HasValue)
        {
            record.LastCreditDate = TimestampMapper.ToProto(balance.LastCreditDate.Value);
        }

        if (balance.StartCreditDate.HasValue)
        {
            record.StartCreditDate = TimestampMapper.ToProto(balance.StartCreditDate.Value);
        }

        return record;
    }

    public static ContractHistoryRecord ToProtoContractHistory(ContractHistory contract)
    {
        // Unlike the other optional dates, a missing EndDate is sent as an empty Common.Timestamp
        // rather than left unset, so the field is always filled. Status comes only from IsActive:
        // true gives "Active" and false gives "Expired". ContractType is filled from
        // ContractNumber.
        return new ContractHistoryRecord
        {
            EmpCode = contract.EmpCode,
            StartDate = TimestampMapper.ToProto(contract.StartDate),
            EndDate = contract.EndDate.HasValue ? TimestampMapper.ToProto(contract.EndDate.Value) : new Common.Timestamp(),
            Description = contract.Description,
            ContractType = contract.ContractNumber,
            Status = contract.IsActive ? "Active" : "Expired"
        };
    }

    public static MovementEventRecord ToProtoMovementEvent(MovementEvent movement)
    {
        // Only the destination side of a movement is filled: ToPost comes from PostGrade and
        // ToDepartment from DepartmentCode through ToString. Description carries
        // ChangeReasonDescription, and Reason carries Comment.
        return new MovementEventRecord
        {
            EmpCode = movement.EmpCode,
            EventDate = TimestampMapper.ToProto(movement.EventDate),
            MovementType = movement.MovementType.ToString(),
            Description = movement.ChangeReasonDescription,
            FromPost = string.Empty, // Not tracked in MovementEvent
            ToPost = movement.PostGrade,
            FromDepartment = string.Empty, // Not tracked in MovementEvent
            ToDepartment = movement.DepartmentCode.ToString(),
            Reason = movement.Comment
        };
    }

    public static MajorCodeRecord ToProtoMajorCode(MajorCode majorCode)
    {
        return new MajorCodeRecord
        {
            Code = majorCode.Code,
            Description = majorCode.Description,
            Category = string.Empty // Not available in current domain
        };
    }

    public static FinancialDetailRecord ToProtoFinancialDetail(FinancialDetail detail)
    {
        // AmountToDate is taken from YearToDateAmount. Balance is the fixed text "0.00" for every
        // detail and is not derived from either amount. IsAllowance and IsDeduction are copied as
        // two separate flags.
        return new FinancialDetailRecord
        {
            EmpCode = detail.EmpCode,
            ItemCode = detail.ItemCode,
            ItemDescription = detail.ItemDescription,
            ItemType = detail.ItemType.ToString(),
            IsAllowance = detail.IsAllowance,
            IsDeduction = detail.IsDeduction,
            AmountThisPeriod = detail.AmountThisPeriod.ToString("F2", CultureInfo.InvariantCulture),
            AmountToDate = detail.YearToDateAmount.ToString("F2", CultureInfo.InvariantCulture),
            Balance = "0.00",
            Reference = detail.Reference
        };
    }

    public static FinancialHistoryRecord ToProtoFinancialHistory(FinancialHistory history)
    {
        // Both amounts use "F2" with the invariant culture. RunDate is converted without a null
        // check, and Balance is always "0.00".
        return new FinancialHistoryRecord
        {
            EmpCode = history.EmpCode,
            ItemCode = history.ItemCode,
            Reference = history.Reference,
            RunDate = TimestampMapper.ToProto(history.RunDate),
            PayFrequency = string.Empty, // Not tracked in FinancialHistory
            AmountThisPeriod = history.AmountThisPeriod.ToString("F2", CultureInfo.InvariantCulture),
            RunningTotal = history.RunningTotal.ToString("F2", CultureInfo.InvariantCulture),
            Balance = "0.00"
        };
    }

    public static FinancialItemRecord ToProtoFinancialItem(FinancialItem item)
    {
        // Only the code, the description and the two type values come from the item. Every other
        // field is a fixed value, and Active is always true.
        return new FinancialItemRecord
        {
            ItemCode = item.ItemCode,
            Description = item.Description,
            ItemType = item.ItemType.ToString(),
            ReconciliationType = item.ReconciliationType.ToString(),
            IsTaxable = false, // Not available in current domain
            IsPensionable = false, // Not available in current domain
            GlAccount = string.Empty, // Not available in current domain
            Active = true // Default to active
        };
    }

    public static PostRecord ToProtoPost(Post post)
    {
        // Hours uses the same invariant two-decimal format as the employee figures. A null
        // FunctionDescription becomes an empty string.
        return new PostRecord
        {
            GradeNumber = post.GradeNumber,
            Occupation = post.Occupation,
            Scale = post.Scale,
            DepartmentCode = post.DepartmentCode,
            MajorCode = post.MajorCode,
            Function = post.Function,
            FunctionDescription = post.FunctionDescription ?? string.Empty,
            IsVacant = post.IsVacant,
            IsFrozen = post.IsFrozen,
            PayrollSystem = post.PayrollSystem,
            Hours = post.Hours.ToString("F2", CultureInfo.InvariantCulture),
            Workdays = post.Workdays
        };
    }

    /// <summary>
    /// The payslip keeps its amounts numeric by casting decimals to double, and it sends dates as
    /// "yyyy-MM-dd" strings rather than timestamps.
    /// </summary>
    public static PayslipRecord ToProtoPayslip(Payslip payslip)
    {
        // TargetDate is formatted with the custom pattern and no culture argument. Totals are
        // copied into a nested PayslipTotalsRecord, with each amount cast to double.
        var record = new PayslipRecord
        {
            EmpCode = payslip.EmpCode,
            FullName = payslip.FullName,
            PayFrequency = payslip.PayFrequency,
            Department = payslip.Department,
            Function = payslip.Function,
            BankName = payslip.BankName,
            IdNumber = payslip.IdNumber,
            TaxNumber = payslip.TaxNumber,
            IsCurrentPeriod = payslip.IsCurrentPeriod,
            TargetDate = payslip.TargetDate.ToString("yyyy-MM-dd"),
            Totals = new PayslipTotalsRecord
            {
                Gross = (double)payslip.Totals.Gross,
                TotalDeductions = (double)payslip.Totals.TotalDeductions,
                EmployerContributions = (double)payslip.Totals.EmployerContributions,
                NetPay = (double)payslip.Totals.NetPay
            }
        };

        // Lines are appended in the order payslip.Lines yields them. Recon carries the integer
        // value of the reconciliation type, and a line with no RunDate gets an empty string
        // instead of a date.
        foreach (var line in payslip.Lines)
        {
            record.Lines.Add(new PayslipLineRecord
            {
                ItemCode = line.ItemCode,
                Description = line.Description,
                Recon = (int)line.ReconciliationType,
                PayslipSeq = line.PayslipSeq,
                Ref = line.Ref,
                AmountThisPeriod = (double)line.AmountThisPeriod,
                YtdAmount = (double)line.YtdAmount,
                Remarks = line.Remarks,
                RunDate = line.RunDate?.ToString("yyyy-MM-dd") ?? string.Empty
            });
        }

        return record;
    }

    public static StandardAmountRecord ToProtoStandardAmount(StandardAmount item)
    {
        // StdAmt is cast from decimal to double. Every other field is copied as it is.
        return new StandardAmountRecord
        {
            EmpCode = item.EmpCode,
            PayFrequency = item.PayFrequency,
            ItemCode = item.ItemCode,
            ItemDescription = item.ItemDescription,
            Ref = item.Ref,
            StdAmt = (double)item.StdAmt,
            TimesTemporary = item.TimesTemporary,
            TimesPermanent = item.TimesPermanent,
            GlAccount = item.GlAccount
        };
    }

    public static FinancialItemSummaryRecord ToProtoFinancialItemSummary(FinancialItemSummary item)
    {
        // ItemType is sent as its integer value, which FromProtoFinancialItemDetail casts back to
        // the domain enum for the detail message.
        return new FinancialItemSummaryRecord
        {
            ItemCode = item.ItemCode,
            Description = item.Description,
            ItemType = (int)item.ItemType,
            Costing = item.Costing
        };
    }

    public static FinancialItemDetailMessage ToProtoFinancialItemDetail(FinancialItemDetail item)
    {
        // Every enum goes out as an integer and every decimal as a double.
        // FromProtoFinancialItemDetail reverses each of these casts field by field, so a field
        // added here also needs adding there.
        var message = new FinancialItemDetailMessage
        {
            ItemCode = item.ItemCode,
            Description = item.Description,
            ItemType = (int)item.ItemType,
            ReconciliationType = (int)item.ReconciliationType,
            StandardAmount = (double)item.StandardAmount,
            PairCode = item.PairCode,
            LowerLimit = (double)item.LowerLimit,
            UpperLimit = (double)item.UpperLimit,
            PayslipCode = item.PayslipCode,
            PayslipSequence = item.PayslipSequence,
            ConditionType = item.ConditionType,
            ConditionPairCode = item.ConditionPairCode,
            ConditionLowerLimit = (double)item.ConditionLowerLimit,
            ConditionUpperLimit = (double)item.ConditionUpperLimit,
            Costing = item.Costing,
            CostDebitOrCredit = item.CostDebitOrCredit,
            GlPrefix = item.GlPrefix,
            GlSuffix = item.GlSuffix,
            M2Suffix = item.M2Suffix,
            Loan = item.Loan,
            GlAccount = item.GlAccount,
            StdGl = item.StdGl,
            Commission = (double)item.Commission,
            CommissionAccount = item.CommissionAccount,
            Vatable = item.Vatable,
            YearEndClear = item.YearEndClear,
            HomeLoan = item.HomeLoan,
            Budget = item.Budget,
            BudgetCalc = item.BudgetCalc,
            MonthlyHistory = item.MonthlyHistory,
            PrintCheque = item.PrintCheque,
            CalculateLeavePay = item.CalculateLeavePay,
            MunicipalContribution = item.MunicipalContribution,
            RscLevy = item.RscLevy,
            BlockStd = item.BlockStd,
            MultiRef = item.MultiRef,
            AssocDebitCredit = item.AssocDebitCredit,
            ProgramName = item.ProgramName,
            ProgramCode1 = item.ProgramCode1,
            ProgramCode2 = item.ProgramCode2,
            Operand = item.Operand,
            Tolerance = item.Tolerance,
            ToleranceAmount = (double)item.ToleranceAmount,
            Category = item.Category,
            ChequeGroup = item.ChequeGroup
        };

        // The two code lists are appended to the message's repeated fields in their original order
        // and length. The reverse mapping pads or trims them.
        message.AccumulatorCodes.AddRange(item.AccumulatorCodes);
        message.AssociatedItemCodes.AddRange(item.AssociatedItemCodes);

        return message;
    }

    /// <summary>
    /// Casts the integer type fields back to the domain enums. C# does not check these casts, so an
    /// integer with no matching member is kept unchanged. Each double is cast to decimal, and a
    /// NaN, infinite or out-of-range value throws OverflowException.
    /// </summary>
    public static Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources.FinancialItemDetail FromProtoFinancialItemDetail(FinancialItemDetailMessage message)
    {
        // AccumulatorCodes always ends up with exactly 12 entries and AssociatedItemCodes with
        // exactly 10. Zeros are appended to the incoming list and the result is cut to length. For
        // example, [5,7,9] becomes 5, 7, 9 followed by nine zeros, and a list of 15 codes keeps
        // only its first 12.
        return new Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources.FinancialItemDetail
        {
            ItemCode = message.ItemCode,
            Description = message.Description,
            ItemType = (Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources.ItemType)message.ItemType,
            ReconciliationType = (Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources.ReconciliationType)message.ReconciliationType,
            StandardAmount = (decimal)message.StandardAmount,
            PairCode = message.PairCode,
            LowerLimit = (decimal)message.LowerLimit,
            UpperLimit = (decimal)message.UpperLimit,
            PayslipCode = message.PayslipCode,
            PayslipSequence = message.PayslipSequence,
            ConditionType = message.ConditionType,
            ConditionPairCode = message.ConditionPairCode,
            ConditionLowerLimit = (decimal)message.ConditionLowerLimit,
            ConditionUpperLimit = (decimal)message.ConditionUpperLimit,
            Costing = message.Costing,
            CostDebitOrCredit = message.CostDebitOrCredit,
            GlPrefix = message.GlPrefix,
            GlSuffix = message.GlSuffix,
            M2Suffix = message.M2Suffix,
            Loan = message.Loan,
            GlAccount = message.GlAccount,
            StdGl = message.StdGl,
            Commission = (decimal)message.Commission,
            CommissionAccount = message.CommissionAccount,
            Vatable = message.Vatable,
            YearEndClear = message.YearEndClear,
            HomeLoan = message.HomeLoan,
            Budget = message.Budget,
            BudgetCalc = message.BudgetCalc,
            MonthlyHistory = message.MonthlyHistory,
            PrintCheque = message.PrintCheque,
            CalculateLeavePay = message.CalculateLeavePay,
            MunicipalContribution = message.MunicipalContribution,
            RscLevy = message.RscLevy,
            BlockStd = message.BlockStd,
            MultiRef = message.MultiRef,
            AssocDebitCredit = message.AssocDebitCredit,
            ProgramName = message.ProgramName,
            ProgramCode1 = message.ProgramCode1,
            ProgramCode2 = message.ProgramCode2,
            Operand = message.Operand,
            Tolerance = message.Tolerance,
            ToleranceAmount = (decimal)message.ToleranceAmount,
            Category = message.Category,
            ChequeGroup = message.ChequeGroup,
            AccumulatorCodes = message.AccumulatorCodes.Concat(Enumerable.Repeat(0, 12)).Take(12).ToArray(),
            AssociatedItemCodes = message.AssociatedItemCodes.Concat(Enumerable.Repeat(0, 10)).Take(10).ToArray()
        };
    }
}
