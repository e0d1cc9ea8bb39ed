/*
 * Holds one row of the PUB.iglvmf vote master, with a number, two descriptions, two account
 * numbers held as decimal, a percentage and an employee count. Columns gives each field its
 * quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// General Ledger Vote Masterfile. (General Ledger Vote File)
/// </summary>
[TableMetadata("PUB.iglvmf", "exd", Description = "General Ledger Vote Masterfile. (General Ledger Vote File)")]
internal class Iglvmf
{
    public int vote_no { get; set; }
    public string description { get; set; } = string.Empty;
    public string desc_afr { get; set; } = string.Empty;
    public decimal ri_acc { get; set; }
    /// <summary>
    /// Uses the same name and decimal type as Iglypf.app_contra_acc, so values from the two tables
    /// compare directly.
    /// </summary>
    public decimal app_contra_acc { get; set; }
    public decimal percentage { get; set; }
    public int num_employees { get; set; }

    internal static class Columns
    {
        public const string vote_no = "\"vote-no\"";
        public const string description = "\"description\"";
        public const string desc_afr = "\"desc-afr\"";
        public const string ri_acc = "\"ri-acc\"";
        public const string app_contra_acc = "\"app-contra-acc\"";
        public const string percentage = "\"percentage\"";
        public const string num_employees = "\"num-employees\"";
    }
}
