/*
 * Value sets the HumanResources domain uses for employee attributes, movements, reconciliation and
 * financial item kinds.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

public enum Gender
{
    Male,
    Female,
    Unknown
}

public enum MaritalStatus
{
    Single,
    Married,
    Unknown
}

public enum EmployeeStatus
{
    Active,
    Terminated
}

public enum Language
{
    English,
    Afrikaans,
    Unknown
}

public enum PaymentMethod
{
    BankTransfer,
    Cheque,
    Cash,
    Unknown
}

public enum MovementType
{
    Appointment,
    Promotion,
    Transfer,
    Termination,
    Other
}

public enum ReconciliationType
{
    DoNotPrint,
    Allowance,
    Deduction,
    Accrual
}

/// <summary>
/// Unknown is declared first, so it takes the underlying value 0, which is also the default of an
/// uninitialized ItemType.
/// </summary>
public enum ItemType
{
    Unknown,

    Amount,

    Rate,

    Hours,

    PercentType,

    PercentYtd,

    LoanBalance
}
