namespace Telvonex.Dalrofen.Contracts.Modules;

/// <summary>
/// Optional interface for modules that declare EF entity type requirements for DF validation.
/// </summary>
public interface IModuleSchemaRequirements
{
    /// <summary>Required EF entity types (e.g., ElectricityMeterReader.Domain.Entities.MeterReading).</summary>
    IReadOnlyList<Type> RequiredEntityTypes { get; }
}
