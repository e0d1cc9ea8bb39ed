using Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.Extensions;

/// <summary>
/// Extension methods for Meter object creation
/// Enables enhanced .With() syntax while maintaining creation-focused approach
/// </summary>
public static class MeterExtensions
{
    /// <summary>
    /// Creates a MeterBuilder from an existing Meter
    /// Enables .With() syntax for creating modified copies
    /// </summary>
    /// <param name="meter">The original meter to base builder on</param>
    /// <returns>A new MeterBuilder with existing values</returns>
    public static MeterBuilder With(this MeterReading.Meter meter)
    {
        return new MeterBuilder(meter);
    }

    /// <summary>
    /// Creates a new meter with updated reading while preserving all other values
    /// </summary>
    /// <param name="meter">The original meter to base new instance on</param>
    /// <param name="newReading">The new current reading value</param>
    /// <returns>A new Meter instance with updated reading</returns>
    public static MeterReading.Meter WithNewReading(this MeterReading.Meter meter, decimal newReading)
    {
        // Only the current reading changes, and the previous reading is copied from the original
        // meter.
        return meter.With().WithCurrentReading(newReading).Build();
    }

    /// <summary>
    /// Convenience method for creating an electricity meter from existing meter
    /// </summary>
    /// <param name="meter">The original meter to base modification on</param>
    /// <returns>A new Meter instance with ELECTRICITY type</returns>
    public static MeterReading.Meter AsElectricityMeter(this MeterReading.Meter meter)
    {
        return meter.With().AsElectricityMeter().Build();
    }

    /// <summary>
    /// Convenience method for creating a water meter from existing meter
    /// </summary>
    /// <param name="meter">The original meter to base modification on</param>
    /// <returns>A new Meter instance with WATER type</returns>
    public static MeterReading.Meter AsWaterMeter(this MeterReading.Meter meter)
    {
        return meter.With().AsWaterMeter().Build();
    }

    /// <summary>
    /// Calculates consumption for a new reading value
    /// </summary>
    /// <param name="meter">The meter to calculate consumption for</param>
    /// <param name="newReading">The new reading value</param>
    /// <returns>The consumption between previous and new reading</returns>
    public static decimal CalculateConsumption(this MeterReading.Meter meter, decimal newReading)
    {
        // Uses the meter's PreviousReading, not its CurrentReading, as the starting point, so the
        // result matches a reading taken against the last recorded value.
        return MeterReading.Meter.CalculateConsumption(meter.PreviousReading, newReading);
    }

    /// <summary>
    /// Validates if a reading date is acceptable for this meter
    /// </summary>
    /// <param name="meter">The meter to validate against</param>
    /// <param name="newReadingDate">The proposed reading date</param>
    /// <returns>True if date is valid, false otherwise</returns>
    public static bool CanAcceptReadingDate(this MeterReading.Meter meter, DateTime newReadingDate)
    {
        try
        {
            // ValidateReadingDate signals rejection by throwing, and this method turns that into a
            // boolean.
            meter.ValidateReadingDate(newReadingDate);
            return true;
        }
        catch
        {
            // The catch takes every exception type, so any failure inside validation, not only a
            // rejected date, reports the date as unacceptable.
            return false;
        }
    }
}
