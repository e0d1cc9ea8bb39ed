/*
 * Read-only contract that exposes the two integer data-type codes used for statements.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Configuration;

internal interface IStatementConfiguration
{
    int ReceiptDataType { get; }
    int SpecialJournalDataType { get; }
}
