/*
 * Fluent helpers that derive altered copies of the module's account, meter and reading records.
 * Each builder holds one record and, on every call, replaces it with a copy made by a
 * with-expression, then returns itself. Calls therefore chain, and the last write to a property
 * wins. Build hands back the current copy. Only MeterReadingBuilder computes anything: its
 * consumption step reads the previous and new values held at the moment it is called.
 */
namespace Telvonex.Dalrofen.Modules.MeterReading.Domain.Builders;

/// <summary>
/// Makes modified copies of a ConsumerAccount; the original is left unchanged.
/// </summary>
public class ConsumerAccountBuilder(MeterReading.ConsumerAccount account)
{
    private MeterReading.ConsumerAccount _account = account;

    public ConsumerAccountBuilder AsActive() { _account = _account with { Status = MeterReading.AccountStatus.Active }; return this; }
    public ConsumerAccountBuilder AsFinalized() { _account = _account with { Status = MeterReading.AccountStatus.Finalised }; return this; }
    public ConsumerAccountBuilder AsPendingFinalization() { _account = _account with { Status = MeterReading.AccountStatus.FinalisePending }; return this; }
    public ConsumerAccountBuilder WithAddress(string streetNumber, string streetName) { _account = _account with { StreetNumber = streetNumber, StreetName = streetName }; return this; }
    public ConsumerAccountBuilder WithCompany(int company) { _account = _account with { Company = company }; return this; }
    /// <summary>
    /// Repeated Build calls return the same instance until another method replaces it.
    /// </summary>
    public MeterReading.ConsumerAccount Build() => _account;
}

/// <summary>
/// Makes modified copies of a Meter.
/// </summary>
public class MeterBuilder(MeterReading.Meter meter)
{
    private MeterReading.Meter _meter = meter;

    public MeterBuilder WithCurrentReading(decimal reading) { _meter = _meter with { CurrentReading = reading }; return this; }
    public MeterBuilder AsElectricityMeter() { _meter = _meter with { Utility = MeterReading.UtilityType.Electricity }; return this; }
    public MeterBuilder AsWaterMeter() { _meter = _meter with { Utility = MeterReading.UtilityType.Water }; return this; }
    public MeterReading.Meter Build() => _meter;
}

/// <summary>
/// Makes modified copies of a MeterReading.
/// </summary>
public class MeterReadingBuilder(MeterReading.MeterReading reading)
{
    private MeterReading.MeterReading _reading = reading;

    public MeterReadingBuilder WithNewReading(decimal newReading) { _reading = _reading with { NewReading = newReading }; return this; }
    /// <summary>
    /// Call this after WithNewReading, because it uses the values held at that point. A later
    /// WithNewReading leaves both consumption fields stale. CalculatedConsumption and Consumption
    /// both receive the same computed value.
    /// </summary>
    public MeterReadingBuilder WithAutoCalculatedConsumption()
    {
        var consumption = MeterReading.Meter.CalculateConsumption(_reading.PreviousReading, _reading.NewReading);
        _reading = _reading with { CalculatedConsumption = consumption, Consumption = consumption };
        return this;
    }
    public MeterReadingBuilder WithReasonCode(string reasonCode) { _reading = _reading with { ReasonCode = reasonCode }; return this; }
    public MeterReadingBuilder AsUpdate(bool isUpdate) { _reading = _reading with { IsUpdate = isUpdate }; return this; }
    public MeterReading.MeterReading Build() => _reading;
}
