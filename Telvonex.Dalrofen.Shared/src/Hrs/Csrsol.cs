/*
 * Maps PUB.csrsol solution rows, each a numbered text under an action code, with a company number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrsol", "hrs", Description = "csrsol. (Action Solution file)")]
internal class Csrsol
{
    public int sol_no { get; set; }
    public string act_code { get; set; } = string.Empty;
    public string sol_desc { get; set; } = string.Empty;
    public int company { get; set; }

    /// <summary>
    /// act_code with sol_no is the marked key, the same shape as Csrins, so solution numbers run
    /// per action code.
    /// </summary>
    internal static class Columns
    {
        // Primary Keys
        public const string act_code = "\"act-code\"";
        public const string sol_no = "\"sol-no\"";
        // Non-Primary Key Columns
        public const string sol_desc = "\"sol-desc\"";
        public const string company = "\"company\"";
    }
}
