/*
 * Reports a blocked account or meter under the receipting account-blocked code. It keeps the
 * number and the reason as properties, and builds the message from both.
 */
using Telvonex.Dalrofen.Contracts.Errors;

namespace Telvonex.Dalrofen.Contracts.Exceptions;

/// <summary>
/// Exception for blocked accounts.
/// </summary>
public class AccountBlockedException : PromunSdkException
{
    public string AccountNumber { get; }
    public string BlockReason { get; }
    
    public AccountBlockedException(string accountNumber, string blockReason) 
        : base(PromunErrorCode.ReceiptingAccountBlocked, $"Account/Meter {accountNumber} is blocked: {blockReason}")
    {
        AccountNumber = accountNumber;
        BlockReason = blockReason;
    }
}
