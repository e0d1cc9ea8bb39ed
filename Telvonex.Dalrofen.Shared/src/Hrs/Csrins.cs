/*
 * Maps PUB.csrinsinstruction rows, each a numbered text under an action code, with a company
 * number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrins", "hrs", Description = "csrins. (Action Instruction File)")]
internal class Csrins
{
    public int ins_no { get; set; }
    public string act_code { get; set; } = string.Empty;
    public string ins_desc { get; set; } = string.Empty;
    public int company { get; set; }

    /// <summary>
    /// The key pairs act_code with ins_no, so ins_no can restart for each action code.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string act_code = "\"act-code\"";
        public const string ins_no = "\"ins-no\"";
        // Non-Primary Key Columns
        public const string ins_desc = "\"ins-desc\"";
        public const string company = "\"company\"";
    }
}
