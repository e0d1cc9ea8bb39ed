using Telvonex.Dalrofen.GrpcService.Common;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps between .NET DateTime and proto Timestamp messages.
/// </summary>
public static class TimestampMapper
{
    /// <summary>
    /// Converts a .NET DateTime to proto Timestamp.
    /// </summary>
    public static Timestamp ToProto(DateTime dateTime)
    {
        // Only whole seconds are kept; milliseconds and the DateTimeKind are dropped, so a UTC and
        // a local value with the same clock reading map to the same message.
        return new Timestamp
        {
            Year = dateTime.Year,
            Month = dateTime.Month,
            Day = dateTime.Day,
            Hour = dateTime.Hour,
            Minute = dateTime.Minute,
            Second = dateTime.Second
        };
    }

    /// <summary>
    /// Converts a proto Timestamp to .NET DateTime.
    /// </summary>
    public static DateTime FromProto(this Timestamp timestamp)
    {
        ArgumentNullException.ThrowIfNull(timestamp);

        try
        {
            // Kind is Unspecified because the message carries no offset; callers must know which
            // clock the sender used.
            return new DateTime(
                timestamp.Year,
                timestamp.Month,
                timestamp.Day,
                timestamp.Hour,
                timestamp.Minute,
                timestamp.Second,
                DateTimeKind.Unspecified);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            // Rethrown as ArgumentException naming the bad fields, e.g. month 13 shows as
            // "2024-13-01 00:00:00", keeping the range error as the inner exception.
            throw new ArgumentException(
                $"Invalid timestamp values: {timestamp.Year}-{timestamp.Month:D2}-{timestamp.Day:D2} {timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}",
                nameof(timestamp),
                ex);
        }
    }

    /// <summary>
    /// Converts a nullable .NET DateTime to proto Timestamp.
    /// </summary>
    public static Timestamp? ToProtoNullable(DateTime? dateTime)
    {
        // Null maps to a missing message, not to a zero timestamp.
        return dateTime.HasValue ? ToProto(dateTime.Value) : null;
    }

    /// <summary>
    /// Converts a proto Timestamp to a nullable .NET DateTime.
    /// </summary>
    public static DateTime? FromProtoNullable(Timestamp? timestamp)
    {
        return timestamp is not null ? FromProto(timestamp) : null;
    }

    /// <summary>
    /// Converts a DateOnly to a proto Timestamp (time components are zero).
    /// </summary>
    public static Timestamp ToProtoDate(DateOnly date)
    {
        return new Timestamp
        {
            Year = date.Year,
            Month = date.Month,
            Day = date.Day,
            Hour = 0,
            Minute = 0,
            Second = 0
        };
    }

    /// <summary>
    /// Converts a proto Timestamp to a DateOnly (ignoring time components).
    /// </summary>
    public static DateOnly FromProtoToDate(Timestamp timestamp)
    {
        ArgumentNullException.ThrowIfNull(timestamp);

        try
        {
            // Hour, minute and second are ignored here and never validated.
            return new DateOnly(timestamp.Year, timestamp.Month, timestamp.Day);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            throw new ArgumentException(
                $"Invalid date values: {timestamp.Year}-{timestamp.Month:D2}-{timestamp.Day:D2}",
                nameof(timestamp),
                ex);
        }
    }
}
