using Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading;

namespace Telvonex.Dalrofen.Modules.MeterReading.Features.GetMetersForAccount;

/// <summary>
/// Response containing meters for a consumer account
/// </summary>
internal class GetMetersForAccountResponse
{
    /// <summary>
    /// List of meters for the account
    /// </summary>
    public List<Meter> Meters { get; init; } = [];

    /// <summary>
    /// Indicates if the operation was successful
    /// </summary>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Error message if the operation failed
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Creates a successful response
    /// </summary>
    public static GetMetersForAccountResponse Success(List<Meter> meters)
    {
        // The given list is stored as it is and not copied into a new list.
        return new GetMetersForAccountResponse
        {
            Meters = meters,
            IsSuccess = true
        };
    }

    /// <summary>
    /// Creates a failure response
    /// </summary>
    public static GetMetersForAccountResponse Failure(string errorMessage)
    {
        // A failed response carries an empty Meters list, never null.
        return new GetMetersForAccountResponse
        {
            Meters = [],
            IsSuccess = false,
            ErrorMessage = errorMessage
        };
    }
}
