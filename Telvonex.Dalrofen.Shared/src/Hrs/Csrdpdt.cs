/*
 * Maps PUB.csrdpdt rows. Each relates an action, identified by issue number, action number, action
 * code, sequence and company, to a depend_act_no action number.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrdpdt", "hrs", Description = "csrdpdt. (Dependancy table for csratf)")]
internal class Csrdpdt
{
    public int iss_no { get; set; }
    public int act_no { get; set; }
    public string act_code { get; set; } = string.Empty;
    public int seq_no { get; set; }
    public int company { get; set; }
    public int depend_act_no { get; set; }

    /// <summary>
    /// Columns marks no key, so which fields identify a row is not stated here.
    /// </summary>
    internal static class Columns
    {
        public const string iss_no = "\"iss-no\"";
        public const string act_no = "\"act-no\"";
        public const string act_code = "\"act-code\"";
        public const string seq_no = "\"seq-no\"";
        public const string company = "\"company\"";
        public const string depend_act_no = "\"depend-act-no\"";
    }
}
