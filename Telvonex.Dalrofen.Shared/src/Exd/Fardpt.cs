/*
 * Maps one row of PUB.fardpt. It holds an integer code, company and fund, a description, several
 * text fields, a Cash_gen flag, and Old_dept with old_dept_descrip. Columns holds each quoted
 * column name, matching the properties one for one.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fixed Asset Department File
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.fardpt", "exd", Description = @"Fixed Asset Department File")]
internal class Fardpt
{
    public int code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int company { get; set; }

    public string gl_prefix { get; set; } = string.Empty;

    public string disposal_susp { get; set; } = string.Empty;

    public string impair_susp { get; set; } = string.Empty;

    public string disposal_loss { get; set; } = string.Empty;

    public string impair_loss { get; set; } = string.Empty;

    public int fund { get; set; }

    /// <summary>
    /// Cash_gen is bool and false by default. Its column is quoted as "Cash-gen" with a capital C.
    /// </summary>
    public bool Cash_gen { get; set; }

    public string fair_val_loss { get; set; } = string.Empty;

    public string fair_val_susp { get; set; } = string.Empty;

    /// <summary>
    /// Old_dept begins with a capital while old_dept_descrip does not. The constants copy each
    /// spelling exactly, as "Old-dept" and "old-dept-descrip".
    /// </summary>
    public int Old_dept { get; set; }

    public string old_dept_descrip { get; set; } = string.Empty;

    /// <summary>
    /// For example, gl_prefix holds "gl-prefix" with its quotes, eleven characters. The hyphen is
    /// why each name is pre-quoted for use in SQL text.
    /// </summary>
    internal static class Columns
    {
        public const string code = @"""code""";

        public const string descrip = @"""descrip""";

        public const string company = @"""company""";

        public const string gl_prefix = @"""gl-prefix""";

        public const string disposal_susp = @"""disposal-susp""";

        public const string impair_susp = @"""impair-susp""";

        public const string disposal_loss = @"""disposal-loss""";

        public const string impair_loss = @"""impair-loss""";

        public const string fund = @"""fund""";

        public const string Cash_gen = @"""Cash-gen""";

        public const string fair_val_loss = @"""fair-val-loss""";

        public const string fair_val_susp = @"""fair-val-susp""";

        public const string Old_dept = @"""Old-dept""";

        public const string old_dept_descrip = @"""old-dept-descrip""";

    }
}
