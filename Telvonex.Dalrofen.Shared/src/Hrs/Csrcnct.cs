/*
 * Maps PUB.csrcnct rows that link an action code to a contact action code under a given type, for
 * each company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrcnct", "hrs", Description = "Contact List. (This table holds all the contact people for a specific action.)")]
internal class Csrcnct
{
    /// <summary>
    /// Company, act_code and type together form the marked key, so a row is picked out by all three
    /// at once.
    /// </summary>
    public int company { get; set; }
    public string act_code { get; set; } = string.Empty;
    public string type { get; set; } = string.Empty;
    public string contact_act_code { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string company = "\"company\"";
        public const string act_code = "\"act-code\"";
        public const string type = "\"type\"";
        // Non-Primary Key Columns
        public const string contact_act_code = "\"contact-act-code\"";
    }
}
