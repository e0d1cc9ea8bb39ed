/*
 * Carries a caller's message under the fixed CreditorsNotFound error code, which both constructors
 * pass to the base exception.
 */
using System;
using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.Modules.Creditors.Exceptions;

/// <summary>
/// Not-found failures, reported under the T_CREDITORS_NOT_FOUND error code.
/// </summary>
public class CreditorsNotFoundException : PromunSdkException
{
    public CreditorsNotFoundException(string message)
        : base(PromunErrorCode.CreditorsNotFound, message)
    {
    }

    /// <summary>
    /// Keeps the causing exception with the message, still under the same not-found code.
    /// </summary>
    public CreditorsNotFoundException(string message, Exception innerException)
        : base(PromunErrorCode.CreditorsNotFound, message, innerException)
    {
    }
}
