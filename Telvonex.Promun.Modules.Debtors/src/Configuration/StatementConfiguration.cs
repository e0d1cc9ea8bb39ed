/*
 * Concrete statement configuration whose two data-type codes both default to 501.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Configuration;

internal class StatementConfiguration : IStatementConfiguration
{
    public int ReceiptDataType { get; set; } = 501;
    public int SpecialJournalDataType { get; set; } = 501;
}
