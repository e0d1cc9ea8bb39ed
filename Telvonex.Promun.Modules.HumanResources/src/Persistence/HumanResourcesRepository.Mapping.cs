/*
 * Turns HR and payroll records into domain objects, either from typed entities or from dynamic
 * query rows read by column name through RowReader. Coded letters and numbers from the store
 * become enums, and any value not listed becomes a fallback member. CalculateRunningTotals builds
 * a cumulative amount in the order the rows are enumerated, so the query that feeds it fixes the
 * order of its results. SerializeIntArray and ParseIntArray convert between int arrays and
 * semicolon-separated text.
 */
using System.Text.Json;
using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Dalrofen.Shared.Entities.Hrs;
using Dapper;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

internal partial class HumanResourcesRepository : IHumanResourcesRepository
{
    // Domain object mappers

    private static MajorCode MapToMajorCode(global::Telvonex.Dalrofen.Shared.Entities.Hrs.Paymaj entity) =>
        new()
        {
            Code = entity.major,
            Description = entity.descr
        };

    /// <summary>
    /// Both credit dates go through ParseNullableDate, so a DateTime.MinValue sentinel, or any
    /// value that is not a DateTime, comes out as no date.
    /// </summary>
    private static LeaveBalance MapToLeaveBalance(global::Telvonex.Dalrofen.Shared.Entities.Hrs.Lvbal entity) =>
        new()
        {
            EmpCode = entity.lvb_emp_code,
            LeaveType = entity.lvb_type,
            FullDays = entity.lvb_f_accum,
            HalfDays = entity.lvb_h_accum,
            CompensationDays = entity.lvb_comp_accum,
            CompensationTotal = entity.lvb_comp_total,
            PayFrequency = entity.lvb_pay_freq,
            PayrollSystem = entity.lvb_po_sys,
            LastCreditDate = ParseNullableDate(entity.lvb_last_cr_date),
            StartCreditDate = ParseNullableDate(entity.lvb_st_cr_date)
        };

    /// <summary>
    /// StartDate is copied as it stands, while EndDate goes through ParseNullableDate, so an
    /// open-ended contract gets a null EndDate instead of DateTime.MinValue.
    /// </summary>
    private static ContractHistory MapToContractHistory(global::Telvonex.Dalrofen.Shared.Entities.Hrs.Paycht entity) =>
        new()
        {
            EmpCode = entity.emp_code,
            ContractNumber = entity.contract_no,
            StartDate = entity.start_date,
            EndDate = ParseNullableDate(entity.end_date),
            Description = entity.description,
            Remarks = entity.remarks,
            GradeNumber = entity.grad_nr,
            Occupation = entity.occupation,
            Scale = entity.scale,
            Notch = entity.notch,
            DepartmentCode = entity.dept
        };

    /// <summary>
    /// Accepts object so any column value can be passed. Anything that is not a boxed DateTime,
    /// such as null or a date held as a string, yields DateTime.MinValue instead of throwing.
    /// </summary>
    private static DateTime ParseDate(object? value) =>
        value is DateTime d && d != DateTime.MinValue ? d : DateTime.MinValue;

    /// <summary>
    /// Same test as ParseDate, but MinValue is read as "no date": a stored 0001-01-01 and a null
    /// both become null.
    /// </summary>
    private static DateTime? ParseNullableDate(object? value) =>
        value is DateTime d && d != DateTime.MinValue ? d : null;

    /// <summary>
    /// The match ignores case through ToUpperInvariant. A null input makes the switch subject null,
    /// which falls to the discard arm, and so does any full word such as "Male".
    /// </summary>
    private static Gender MapGender(string? sex) => sex?.ToUpperInvariant() switch
    {
        "M" => Gender.Male,
        "F" => Gender.Female,
        _   => Gender.Unknown
    };

    /// <summary>
    /// Only the single letters "M" and "S" in either case are recognised, and anything else gives
    /// Unknown.
    /// </summary>
    private static MaritalStatus MapMaritalStatus(string? status) => status?.ToUpperInvariant() switch
    {
        "M" => MaritalStatus.Married,
        "S" => MaritalStatus.Single,
        _   => MaritalStatus.Unknown
    };

    private static Language MapLanguage(string? lang) => lang?.ToUpperInvariant() switch
    {
        "E" => Language.English,
        "A" => Language.Afrikaans,
        _   => Language.Unknown
    };

    /// <summary>
    /// "Q" maps to Cheque and "C" to Cash, so the two must not be swapped when codes are added.
    /// </summary>
    private static PaymentMethod MapPaymentMethod(string? method) => method?.ToUpperInvariant() switch
    {
        "B" => PaymentMethod.BankTransfer,
        "Q" => PaymentMethod.Cheque,
        "C" => PaymentMethod.Cash,
        _   => PaymentMethod.Unknown
    };
    
    /// <summary>
    /// The change code and leaver flag are read once into locals because each is used twice: to
    /// classify the movement and as a field on the event.
    /// </summary>
    private static MovementEvent MapToMovementEvent(dynamic row)
    {
        var r = new RowReader(row);
        var changeCode = r.Str("echange");
        var isLeaver = r.Bool("ec_leaver");

        return new MovementEvent
        {
            EmpCode = r.Int("emp_code"),
            EventDate = r.Date("hi_event_date"),
            MovementType = MapMovementType(changeCode, isLeaver),
            ChangeReasonCode = changeCode,
            ChangeReasonDescription = r.Str("ec_descr"),
            StartDate = r.Date("start_date"),
            LeaveDate = r.NullableDate("leave_date"),
            PostGrade = r.Str("grad_nr"),
            Occupation = r.Str("occupation"),
            SalaryScale = r.Str("sal_scale"),
            Notch = r.Dec("notch"),
            DepartmentCode = r.Int("dept"),
            Comment = r.Str("hi_comment"),
            IsLeaver = isLeaver
        };
    }

    private static MovementType MapMovementType(string changeCode, bool isLeaver)
    {
        // The leaver flag overrides the change code, so a row with "PRO" and ec_leaver set yields
        // Termination, not Promotion.
        if (isLeaver) return MovementType.Termination;
        // changeCode is dereferenced, so this needs a non-null code. "TRS" and "TFR" both mean
        // Transfer, and an unlisted code such as "DEM" gives Other.
        return changeCode.ToUpperInvariant() switch
        {
            "APP" => MovementType.Appointment,
            "PRO" => MovementType.Promotion,
            "TRS" => MovementType.Transfer,
            "TFR" => MovementType.Transfer,
            _     => MovementType.Other
        };
    }

    /// <summary>
    /// item_type and recon are checked with Has first. When a column is absent the mapper receives
    /// null and returns ItemType.Unknown and ReconciliationType.DoNotPrint.
    /// </summary>
    private static FinancialDetail MapToFinancialDetail(dynamic row)
    {
        var r = new RowReader(row);
        return new FinancialDetail
        {
            EmpCode = r.Int("emp_code"),
            ItemCode = r.Int("item_code"),
            Reference = r.Str("ref"),
            PayFrequency = r.Str("pay_freq"),
            StandardAmount = r.Dec("std_amt"),
            InputThisPeriod = r.Dec("inp_tp"),
            AmountThisPeriod = r.Dec("amt_tp"),
            AdjustmentThisPeriod = r.Dec("adj_tp"),
            YearToDateAmount = r.Dec("ytd_amt"),
            ItemType = MapItemType(r.Has("item_type") ? r.Int("item_type") : null),
            ItemDescription = r.Str("item_descrip"),
            ReconciliationType = MapReconciliationType(r.Has("recon") ? r.Int("recon") : null),
            TimesPermanent = r.Int("ntp"),
            TimesTemporary = r.Int("ntt")
        };
    }

    /// <summary>
    /// Same item_type and recon mapping as the row-based mappers, so an out-of-range code on the
    /// entity also degrades to Unknown or DoNotPrint.
    /// </summary>
    private static FinancialItem MapToFinancialItem(global::Telvonex.Dalrofen.Shared.Entities.Hrs.Payicf entity) =>
        new()
        {
            ItemCode = entity.item_code,
            Description = entity.descrip,
            ItemType = MapItemType(entity.item_type),
            ReconciliationType = MapReconciliationType(entity.recon),
            StandardAmount = entity.std_amt,
            BlockStd = entity.block_std,
            MultiRef = entity.multi_ref
        };

    private static List<FinancialHistory> CalculateRunningTotals(IEnumerable<dynamic> rows)
    {
        var result = new List<FinancialHistory>();
        // The total starts at zero for each call and is never reset inside the loop, even when
        // emp_code or item_code changes between rows.
        decimal runningTotal = 0;

        foreach (var row in rows)
        {
            var r = new RowReader(row);
            var amtTp = r.Dec("amt_tp");
            // Accumulated before the record is built, so each RunningTotal includes its own row.
            // For amt_tp values 100, -20 and 50 the totals are 100, 80 and 130.
            runningTotal += amtTp;

            result.Add(new FinancialHistory
            {
                EmpCode = r.Int("emp_code"),
                ItemCode = r.Int("item_code"),
                Reference = r.Str("ref"),
                RunDate = r.Date("run_date"),
                StandardAmount = r.Dec("std_amt"),
                InputThisPeriod = r.Dec("inp_tp"),
                AdjustmentThisPeriod = r.Dec("adj_tp"),
                AmountThisPeriod = amtTp,
                RunningTotal = runningTotal,
                TimesPermanent = r.Int("ntp"),
                TimesTemporary = r.Int("ntt")
            });
        }

        return result;
    }

    /// <summary>
    /// Any code outside 1 to 6, and null, becomes Unknown.
    /// </summary>
    private static ItemType MapItemType(int? type) => type switch
    {
        1 => ItemType.Amount,
        2 => ItemType.Rate,
        3 => ItemType.Hours,
        4 => ItemType.PercentType,
        5 => ItemType.PercentYtd,
        6 => ItemType.LoanBalance,
        _ => ItemType.Unknown
    };

    /// <summary>
    /// Code 0, any unlisted code and null all give DoNotPrint, so a caller cannot tell an explicit
    /// 0 from a missing or bad value.
    /// </summary>
    private static ReconciliationType MapReconciliationType(int? recon) => recon switch
    {
        0 => ReconciliationType.DoNotPrint,
        1 => ReconciliationType.Allowance,
        2 => ReconciliationType.Deduction,
        3 => ReconciliationType.Accrual,
        _ => ReconciliationType.DoNotPrint
    };

    /// <summary>
    /// For example, [3, 0, 12] becomes "3;0;12", and an empty array becomes an empty string.
    /// </summary>
    private static string SerializeIntArray(int[] arr) => string.Join(";", arr.Select(i => i.ToString()));

    /// <summary>
    /// Always returns exactly count elements. Missing slots are padded with zeros and extra ones
    /// are dropped.
    /// </summary>
    private static int[] ParseIntArray(string s, int count)
    {
        // Null is treated as empty. Empty entries are removed before positions are assigned, so
        // "5;;7" with count 4 gives [5, 7, 0, 0] and not [5, 0, 7, 0]. A part that is not a
        // number, such as "x", becomes 0 in place.
        var parts = (s ?? string.Empty).Split(';', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => int.TryParse(x.Trim(), out var v) ? v : 0)
            .ToList();
        while (parts.Count < count) parts.Add(0);
        // Take cuts off any parts beyond count. Together with the padding, "1;2;3" with count 2
        // gives [1, 2].
        return parts.Take(count).ToArray();
    }

    /// <summary>
    /// Most text columns are trimmed after reading. A blank tolerance defaults to "N". Accumulator
    /// codes are fixed at 12 slots and associated item codes at 10, via ParseIntArray.
    /// </summary>
    private static FinancialItemDetail MapToFinancialItemDetail(dynamic row)
    {
        var r = new RowReader(row);
        return new FinancialItemDetail
        {
            ItemCode = r.Int("item_code"),
            Description = r.Str("descrip").Trim(),
            ItemType = MapItemType(r.Has("item_type") ? r.Int("item_type") : null),
            ReconciliationType = MapReconciliationType(r.Has("recon") ? r.Int("recon") : null),
            StandardAmount = r.Dec("std_amt"),
            PairCode = r.Int("pair_code"),
            LowerLimit = r.Dec("low_limit"),
            UpperLimit = r.Dec("up_limit"),
            PayslipCode = r.Int("payslip"),
            PayslipSequence = r.Int("payslip_seq"),
            ConditionType = r.Int("cond_type"),
            ConditionPairCode = r.Int("cond_pr_code"),
            ConditionLowerLimit = r.Dec("cond_low_lim"),
            ConditionUpperLimit = r.Dec("cond_up_lim"),
            Costing = r.Bool("costing"),
            CostDebitOrCredit = r.Str("cost_d_or_c").Trim(),
            GlPrefix = r.Str("gl_prefix").Trim(),
            GlSuffix = r.Str("gl_suffix").Trim(),
            M2Suffix = r.Str("m2_suffix").Trim(),
            Loan = r.Str("loan").Trim(),
            GlAccount = r.Str("gl_acc").Trim(),
            StdGl = r.Bool("std_gl"),
            Commission = r.Dec("comm"),
            CommissionAccount = r.Str("comm_acc").Trim(),
            Vatable = r.Bool("vatable"),
            YearEndClear = r.Bool("ye_clear"),
            HomeLoan = r.Bool("h_loan"),
            Budget = r.Bool("budget"),
            BudgetCalc = r.Bool("budget_calc"),
            MonthlyHistory = r.Bool("fhist"),
            PrintCheque = r.Bool("cheque"),
            CalculateLeavePay = r.Bool("calc_hol_pds"),
            MunicipalContribution = r.Bool("mun_cont"),
            RscLevy = r.Bool("rsc_levy"),
            BlockStd = r.Bool("block_std"),
            MultiRef = r.Bool("multi_ref"),
            AssocDebitCredit = r.Bool("asc_drcr"),
            ProgramName = r.Str("prog_name").Trim(),
            ProgramCode1 = r.Int("prog_code1"),
            ProgramCode2 = r.Int("prog_code2"),
            Operand = r.Str("operand").Trim(),
            Tolerance = string.IsNullOrEmpty(r.Str("tolerance").Trim()) ? "N" : r.Str("tolerance").Trim(),
            ToleranceAmount = r.Dec("tolerance_amt"),
            Category = r.Int("cat"),
            ChequeGroup = r.Int("chq_grp"),
            AccumulatorCodes = ParseIntArray(r.Str("accum_code").Trim(), 12),
            AssociatedItemCodes = ParseIntArray(r.Str("asc_icfs").Trim(), 10)
        };
    }

    /// <summary>
    /// FunctionDescription is read with StrOrNull while the other text columns use Str, so this one
    /// field can keep a null value.
    /// </summary>
    private static Post MapToPostWithFunction(dynamic row)
    {
        var r = new RowReader(row);
        return new Post
        {
            GradeNumber = r.Str("grad_nr"),
            Occupation = r.Str("occupation"),
            Scale = r.Str("scale"),
            DepartmentCode = r.Int("dept"),
            MajorCode = r.Str("major"),
            Function = r.Int("function"),
            FunctionDescription = r.StrOrNull("func_descr"),
            IsVacant = r.Bool("po_vacant"),
            IsFrozen = r.Bool("po_frozen"),
            PayrollSystem = r.Str("po_sys"),
            Hours = r.Dec("po_hours"),
            Workdays = r.Int("workdays")
        };
    }
}
