using Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;
using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.Extensions;

/// <summary>
/// Extension methods for MeterReading object creation
/// Enables enhanced .With() syntax while maintaining creation-focused approach
/// </summary>
public static class MeterReadingExtensions
{
    /// <summary>
    /// Creates a MeterReadingBuilder from an existing MeterReading
    /// Enables .With() syntax for creating modified copies
    /// </summary>
    /// <param name="reading">The original meter reading to base builder on</param>
    /// <returns>A new MeterReadingBuilder with existing values</returns>
    public static Builders.MeterReadingBuilder With(this MeterReading.MeterReading reading)
    {
        return new Builders.MeterReadingBuilder(reading);
    }

    /// <summary>
    /// Creates a new reading with updated current value, auto-calculating consumption
    /// </summary>
    /// <param name="reading">The original reading to base new instance on</param>
    /// <param name="newReading">The new current reading value</param>
    /// <returns>A new MeterReading with updated reading and calculated consumption</returns>
    public static MeterReading.MeterReading WithNewReading(this MeterReading.MeterReading reading, decimal newReading)
    {
        // The value is set before consumption is auto-calculated so the calculation sees the new
        // reading; swapping the two calls would base consumption on the old value.
        return reading.With()
            .WithNewReading(newReading)
            .WithAutoCalculatedConsumption()
            .Build();
    }

    /// <summary>
    /// Creates a new reading with reason code
    /// </summary>
    /// <param name="reading">The original reading to base modification on</param>
    /// <param name="reasonCode">The new reason code for the reading</param>
    /// <returns>A new MeterReading with updated reason code</returns>
    public static MeterReading.MeterReading WithReasonCode(this MeterReading.MeterReading reading, string reasonCode)
    {
        return reading.With().WithReasonCode(reasonCode).Build();
    }

    /// <summary>
    /// Convenience method for creating an updated reading (not initial)
    /// </summary>
    /// <param name="reading">The original reading to base modification on</param>
    /// <param name="isUpdate">Whether this is an update (true) or initial reading (false)</param>
    /// <returns>A new MeterReading with updated type</returns>
    public static MeterReading.MeterReading AsUpdate(this MeterReading.MeterReading reading, bool isUpdate = true)
    {
        // Passing false marks the copy as an initial reading rather than an update.
        return reading.With().AsUpdate(isUpdate).Build();
    }

    /// <summary>
    /// Gets the consumption with unit formatting for display
    /// </summary>
    /// <param name="reading">The reading to format consumption for</param>
    /// <returns>Formatted consumption string with units</returns>
    public static string GetConsumptionWithUnits(this MeterReading.MeterReading reading)
    {
        // The number uses the current culture's decimal format and the same "units" label whatever
        // the meter type, for example 12.5 gives "12.5 units".
        return $"{reading.CalculatedConsumption} units";
    }

    /// <summary>
    /// Determines if the reading has a reason code
    /// </summary>
    /// <param name="reading">The reading to check</param>
    /// <returns>True if a reason code is present</returns>
    public static bool HasReasonCode(this MeterReading.MeterReading reading)
    {
        // An empty string counts as no reason code, but a whitespace-only code counts as present.
        return !string.IsNullOrEmpty(reading.ReasonCode);
    }

    /// <summary>
    /// Gets formatted reading date for display
    /// </summary>
    /// <param name="reading">The reading to format date for</param>
    /// <returns>Formatted reading date string</returns>
    public static string GetFormattedReadingDate(this MeterReading.MeterReading reading)
    {
        // The literal format string with dashes gives an ISO-style date such as 2024-03-07, and
        // the time of day is dropped.
        return reading.ReadingDate.ToString("yyyy-MM-dd");
    }
}
