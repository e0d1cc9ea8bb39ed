using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

/// <summary>
/// Exception thrown when an account number is not found.
/// </summary>
public partial class AccountNotFoundException : MeterReadingException
{
    /// <summary>
    /// Set only through the other part of this partial class; this part declares no constructor.
    /// </summary>
    public string AccountNumber { get; }
}

/// <summary>
/// Exception thrown when trying to submit a reading for a finalized account.
/// </summary>
public partial class AccountFinalizedException : MeterReadingException
{
    /// <summary>
    /// Read-only and assigned only in the other part of this partial class.
    /// </summary>
    public string AccountNumber { get; }
}

/// <summary>
/// Exception thrown when trying to submit a reading for an account pending finalization verification.
/// </summary>
public partial class AccountPendingFinalizationException : MeterReadingException
{
    /// <summary>
    /// Pending finalization is a separate type from finalized, so callers can catch the two states
    /// apart.
    /// </summary>
    public string AccountNumber { get; }
}

/// <summary>
/// Exception thrown when a reading date is invalid.
/// </summary>
public class InvalidReadingDateException : MeterReadingException
{
    /// <summary>
    /// Left at default(DateTime) when the message-only constructor is used, so a zero value does
    /// not mean a real date was checked.
    /// </summary>
    public DateTime ReadingDate { get; }

    /// <summary>
    /// The message shows only the date part, so two readings on the same day but different times
    /// give identical text.
    /// </summary>
    public InvalidReadingDateException(DateTime readingDate, string reason)
        : base(PromunErrorCode.MeterReadingInvalidReadingDate, $"Reading date {readingDate:yyyy-MM-dd} is invalid: {reason}")
    {
        ReadingDate = readingDate;
    }

    public InvalidReadingDateException(string message)
        : base(PromunErrorCode.MeterReadingInvalidReadingDate, message)
    {
    }
}

/// <summary>
/// Exception thrown when a reading date is outside the allowed range.
/// </summary>
public partial class ReadingDateOutOfRangeException : MeterReadingException
{
    /// <summary>
    /// Both values are get-only and set only in the other part of this partial class.
    /// </summary>
    public DateTime ReadingDate { get; }
    public int MaxPastDays { get; }
}

/// <summary>
/// Exception thrown when a meter is not found.
/// </summary>
public partial class MeterNotFoundException : MeterReadingException
{
    public string MeterNumber { get; }
    /// <summary>
    /// Carries the account too, since a meter number is reported together with the account it was
    /// sought under.
    /// </summary>
    public string AccountNumber { get; }
}

/// <summary>
/// Exception thrown when a reason code is invalid.
/// </summary>
public partial class InvalidReasonCodeException : MeterReadingException
{
    public string ReasonCode { get; }
}
