/*
 * Maps one row of PUB.farfvf: company, code, period and seq_no, a tr_date, descrip and reference
 * text, and decimal amt, acct_no and link_no. Columns lists the quoted column names.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fair VAlue Transaction
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farfvf", "exd", Description = @"Fair VAlue Transaction")]
internal class Farfvf
{
    public int company { get; set; }

    public decimal code { get; set; }

    public int period { get; set; }

    public int seq_no { get; set; }

    public DateTime tr_date { get; set; } = DateTime.MinValue;

    public string descrip { get; set; } = string.Empty;

    public string @ref { get; set; } = string.Empty;

    public decimal amt { get; set; }

    /// <summary>
    /// acct_no is held as decimal rather than text, unlike the account string in Fargltr.
    /// </summary>
    public decimal acct_no { get; set; }

    public decimal link_no { get; set; }

    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string period = @"""period""";

        public const string seq_no = @"""seq-no""";

        public const string tr_date = @"""tr-date""";

        public const string descrip = @"""descrip""";

        public const string @ref = @"""ref""";

        public const string amt = @"""amt""";

        public const string acct_no = @"""acct-no""";

        public const string link_no = @"""link-no""";
    }
}
