/*
 * Generates string identifiers for receipts and receipt lines, singly or as a list of the
 * requested count.
 */
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Shared.Exceptions;
using Telvonex.Dalrofen.Shared.Helpers;

namespace Telvonex.Dalrofen.Modules.Receipting.Services;

/// <summary>
/// Service for managing transaction processing.
/// </summary>
internal interface ITransactionService
{
    string GenerateReceiptId();
    string GenerateReceiptLineId();
    List<string> GenerateReceiptLineIds(int count);
}
