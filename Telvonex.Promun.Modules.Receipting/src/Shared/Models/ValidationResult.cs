namespace Telvonex.Dalrofen.Modules.Receipting.Shared.Models;

/// <summary>
/// Represents the result of a validation operation
/// </summary>
public class ValidationResult
{
    /// <summary>
    /// Indicates whether the validation passed
    /// </summary>
    public bool IsValid { get; init; }

    /// <summary>
    /// Error message if validation failed
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Error code if validation failed
    /// </summary>
    public string? ErrorCode { get; init; }

    /// <summary>
    /// Creates a successful validation result
    /// </summary>
    public static ValidationResult Success()
    {
        // A success result leaves ErrorMessage and ErrorCode as null.
        return new ValidationResult { IsValid = true };
    }

    /// <summary>
    /// Creates a failed validation result with error message and code
    /// </summary>
    public static ValidationResult Failure(string errorMessage, string? errorCode = null)
    {
        // errorCode is optional, so a failure can carry a null code. Callers should check IsValid
        // and not rely on ErrorCode being present.
        return new ValidationResult
        {
            IsValid = false,
            ErrorMessage = errorMessage,
            ErrorCode = errorCode
        };
    }
}
