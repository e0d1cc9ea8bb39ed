/*
 * Validation failure raised by the creditors features; both constructors tag the base SDK
 * exception with PromunErrorCode.CreditorsValidationError, and one also keeps an inner exception.
 */
using System;
using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.Modules.Creditors.Exceptions;

public class CreditorsValidationException : PromunSdkException
{
    public CreditorsValidationException(string message)
        : base(PromunErrorCode.CreditorsValidationError, message)
    {
    }

    public CreditorsValidationException(string message, Exception innerException)
        : base(PromunErrorCode.CreditorsValidationError, message, innerException)
    {
    }
}
