/*
 * Constructors for the module's domain exceptions. Each pairs a fixed PromunErrorCode with a
 * readable message built from the offending values, and keeps those values on the exception.
 * Callers can branch on the code or on the stored fields instead of parsing the text. The
 * repository and the validation service raise these with account numbers already rendered as text.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Modules.MeterReading.Exceptions;

public partial class AccountNotFoundException
{
    public AccountNotFoundException(string accountNumber)
        : base(PromunErrorCode.MeterReadingAccountNotFound, $"Account {accountNumber} not found")
        => AccountNumber = accountNumber;
}

public partial class AccountFinalizedException
{
    public AccountFinalizedException(string accountNumber)
        : base(PromunErrorCode.MeterReadingAccountFinalized, $"Account {accountNumber} is finalized and cannot accept readings")
        => AccountNumber = accountNumber;
}

public partial class AccountPendingFinalizationException
{
    public AccountPendingFinalizationException(string accountNumber)
        : base(PromunErrorCode.MeterReadingAccountPendingFinalization, $"Account {accountNumber} is pending finalization and cannot accept readings")
        => AccountNumber = accountNumber;
}

public partial class ReadingDateOutOfRangeException
{
    /// <summary>
    /// The message shows only the date part, formatted yyyy-MM-dd, while ReadingDate keeps the full
    /// value.
    /// </summary>
    public ReadingDateOutOfRangeException(DateTime readingDate, int maxPastDays)
        : base(PromunErrorCode.MeterReadingReadingDateOutOfRange, $"Reading date {readingDate:yyyy-MM-dd} is more than {maxPastDays} days in the past")
    {
        ReadingDate = readingDate;
        MaxPastDays = maxPastDays;
    }
}

public partial class MeterNotFoundException
{
    public MeterNotFoundException(string meterNumber, string accountNumber)
        : base(PromunErrorCode.MeterReadingMeterNotFound, $"Meter {meterNumber} not found for account {accountNumber}")
    {
        MeterNumber = meterNumber;
        AccountNumber = accountNumber;
    }
}

public partial class InvalidReasonCodeException
{
    public InvalidReasonCodeException(string reasonCode)
        : base(PromunErrorCode.MeterReadingInvalidReasonCode, $"Reason code {reasonCode} is not valid")
        => ReasonCode = reasonCode;
}
