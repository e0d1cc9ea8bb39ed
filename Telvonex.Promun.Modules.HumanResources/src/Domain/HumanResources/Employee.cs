/*
 * An immutable employee record that holds identity, employment, pay, banking, disability and
 * contact details, plus a few properties derived from them. Values are set once, through init
 * accessors or with-expressions, and every object initializer has to supply EmpCode and Surname.
 * FullName and DisplayName build their text from the stored name parts on each read. IsActive and
 * IsTerminated each compare Status against one enum value.
 */
using System;
using System.Collections.Generic;

namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources
{
    public record Employee
    {
        public required int EmpCode { get; init; }
        public required string Surname { get; init; } = string.Empty;
        public string FirstNames { get; init; } = string.Empty;
        public string Initials { get; init; } = string.Empty;
        public string Title { get; init; } = string.Empty;
        public string IdNumber { get; init; } = string.Empty;
        public string TaxNumber { get; init; } = string.Empty;
        public string PassportNumber { get; init; } = string.Empty;

        public EmployeeStatus Status { get; init; }
        public DateTime StartDate { get; init; }
        public DateTime? LeaveDate { get; init; }
        public DateTime? AppointmentDate { get; init; }
        public DateTime? IncrementDate { get; init; }
        public DateTime? ContractEndDate { get; init; }

        public string PayrollSystem { get; init; } = string.Empty;
        public int DepartmentCode { get; init; }
        public string DepartmentName { get; init; } = string.Empty;
        public string PostGrade { get; init; } = string.Empty;
        public string Occupation { get; init; } = string.Empty;
        public string SalaryScale { get; init; } = string.Empty;
        public decimal Notch { get; init; }
        public string EmployeeType { get; init; } = string.Empty;
        /// <summary>
        /// Unlike most string properties here, this one has no default and stays null unless it is
        /// set; the same holds for PayPointName, BankName, DisabilityCode and
        /// DisabilityDescription.
        /// </summary>
        public string EmployeeTypeDescription { get; init; }

        public DateTime? BirthDate { get; init; }
        public Gender Gender { get; init; }
        public MaritalStatus MaritalStatus { get; init; }
        public Language Language { get; init; }

        public PaymentMethod PaymentMethod { get; init; }
        public string PayFrequency { get; init; } = string.Empty;
        public int PayPoint { get; init; }
        public string PayPointName { get; init; }
        public decimal StandardHoursPerPeriod { get; init; }

        public int BankCode { get; init; }
        public string BankName { get; init; }
        public string BankAccountNumber { get; init; } = string.Empty;
        public string AccountType { get; init; } = string.Empty;

        public string DisabilityCode { get; init; }
        public string DisabilityDescription { get; init; }

        public Post Post { get; init; }
        public string Email { get; init; } = string.Empty;
        public string CellPhone { get; init; } = string.Empty;
        public string WorkPhone { get; init; } = string.Empty;
        public string Address1 { get; init; } = string.Empty;
        public string Address2 { get; init; } = string.Empty;
        public string Address3 { get; init; } = string.Empty;
        public string PostalCode { get; init; } = string.Empty;

        public string FullName
        {
            get
            {
                // Blank or whitespace-only first names fall through to the bare Surname, which is
                // returned untrimmed. Otherwise Trim only strips the ends of the joined text, so
                // FirstNames "Jane" with an empty Surname gives "Jane" rather than "Jane ".
                if (!string.IsNullOrWhiteSpace(FirstNames))
                    return $"{FirstNames} {Surname}".Trim();

                return Surname;
            }
        }

        public string DisplayName
        {
            get
            {
                // Title and Initials are included only when not blank, and Surname is always added
                // last. For example, Title "Dr", Initials "J.A." and Surname "Smith" give "Dr J.A.
                // Smith", while an empty Title gives "J.A. Smith".
                var parts = new List<string>();

                if (!string.IsNullOrWhiteSpace(Title))
                    parts.Add(Title);

                if (!string.IsNullOrWhiteSpace(Initials))
                    parts.Add(Initials);

                parts.Add(Surname);

                return string.Join(" ", parts);
            }
        }

        /// <summary>
        /// Any Status other than Active or Terminated makes both of these properties false.
        /// </summary>
        public bool IsActive => Status == EmployeeStatus.Active;
        public bool IsTerminated => Status == EmployeeStatus.Terminated;
    }
}
