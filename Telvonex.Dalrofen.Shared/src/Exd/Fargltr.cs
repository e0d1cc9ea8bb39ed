/*
 * Maps one row of PUB.fargltr. It holds an account string, a decimal amount, descrip, period,
 * company, a reference, tr_date, srce_tran and srce_login, link_no, d_or_c and prog. Columns gives
 * the quoted name for each property.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fixed Assets GL Interface
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fargltr", "exd", Description = @"Fixed Assets GL Interface")]
internal class Fargltr
{
    public string account { get; set; } = string.Empty;

    public decimal amount { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int period { get; set; }

    public int company { get; set; }

    /// <summary>
    /// The @ only escapes the keyword ref. The column name is plain "ref".
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    public DateTime tr_date { get; set; } = DateTime.MinValue;

    public int srce_tran { get; set; }

    public string srce_login { get; set; } = string.Empty;

    public decimal link_no { get; set; }

    /// <summary>
    /// d_or_c is an unrestricted string, and its type does not limit it to any fixed set of values.
    /// </summary>
    public string d_or_c { get; set; } = string.Empty;

    public string prog { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string account = @"""account""";

        public const string amount = @"""amount""";

        public const string descrip = @"""descrip""";

        public const string period = @"""period""";

        public const string company = @"""company""";

        public const string @ref = @"""ref""";

        public const string tr_date = @"""tr-date""";

        public const string srce_tran = @"""srce-tran""";

        public const string srce_login = @"""srce-login""";

        public const string link_no = @"""link-no""";

        public const string d_or_c = @"""d-or-c""";

        public const string prog = @"""prog""";
    }
}
