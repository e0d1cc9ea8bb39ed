using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.Modules.HumanResources.Exceptions;

/// <summary>
/// Represents errors specific to the Human Resources module
/// </summary>
public class HumanResourcesNotFoundException : PromunSdkException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="HumanResourcesNotFoundException"/> class
    /// </summary>
    /// <param name="message">The error message</param>
    public HumanResourcesNotFoundException(string message)
        : base(PromunErrorCode.HumanResourcesNotFound, message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="HumanResourcesNotFoundException"/> class
    /// </summary>
    /// <param name="message">The error message</param>
    /// <param name="innerException">The inner exception</param>
    public HumanResourcesNotFoundException(string message, Exception innerException)
        : base(PromunErrorCode.HumanResourcesNotFound, message, innerException) { }
}

/// <summary>
/// Represents a Human Resources module validation exception
/// </summary>
public class HumanResourcesValidationException : PromunSdkException
{
    /// <summary>
    /// Initializes a new instance of the <see cref="HumanResourcesValidationException"/> class
    /// </summary>
    /// <param name="message">The error message</param>
    public HumanResourcesValidationException(string message)
        : base(PromunErrorCode.HumanResourcesValidationError, message) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="HumanResourcesValidationException"/> class
    /// </summary>
    /// <param name="message">The error message</param>
    /// <param name="innerException">The inner exception</param>
    public HumanResourcesValidationException(string message, Exception innerException)
        : base(PromunErrorCode.HumanResourcesValidationError, message, innerException) { }
}
