/*
 * Immutable value record for one employee movement, where only EmpCode and EventDate must be set
 * at creation and every other property falls back to empty text, zero or null.
 */
namespace Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

/// <summary>
/// A career/employment movement event (arrivée, départ, déplacement, etc.)
/// belonging to an employee's career chain.
/// </summary>
public record MovementEvent
{
    public required int EmpCode { get; init; }
    public required DateTime EventDate { get; init; }

    /// <summary>
    /// Not required, so an unset value is the enum's zero value.
    /// </summary>
    public MovementType MovementType { get; init; }

    public string ChangeReasonCode { get; init; } = string.Empty;

    public string ChangeReasonDescription { get; init; } = string.Empty;

    public DateTime StartDate { get; init; }

    public DateTime? LeaveDate { get; init; }

    public string PostGrade { get; init; } = string.Empty;

    public string Occupation { get; init; } = string.Empty;

    public string SalaryScale { get; init; } = string.Empty;

    public decimal Notch { get; init; }

    public int DepartmentCode { get; init; }

    public string Comment { get; init; } = string.Empty;

    /// <summary>
    /// Set independently of LeaveDate, since nothing in the record keeps the two consistent.
    /// </summary>
    public bool IsLeaver { get; init; }
}
