/*
 * Describes one row of the PUB.payfunc table in the hrs group. The TableMetadata attribute carries
 * the table name, group and description, and the properties hold the column values. The nested
 * Columns class supplies the matching column identifiers. Property names use underscores where the
 * columns use hyphens, so the two are linked only through Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.payfunc", "hrs", Description = "Function Description File")]
internal class Payfunc
{
    /// <summary>
    /// function is an int, while func further down is a separate string column with its own
    /// identifier; neither property is derived from the other.
    /// </summary>
    public int function { get; set; }
    public string func_descr { get; set; } = string.Empty;
    public string gl_prefix { get; set; } = string.Empty;
    public string gl_suffix { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string func { get; set; } = string.Empty;
    public string add_prefix { get; set; } = string.Empty;
    public string m2_suffix { get; set; } = string.Empty;

    /// <summary>
    /// Each constant wraps its column name in double quotes, which SQL needs for identifiers
    /// containing hyphens such as func-descr. Adding or renaming a property needs a matching edit
    /// here, since nothing in the class derives one from the other.
    /// </summary>
    internal static class Columns
    {
        public const string function = "\"function\"";
        public const string func_descr = "\"func-descr\"";
        public const string gl_prefix = "\"gl-prefix\"";
        public const string gl_suffix = "\"gl-suffix\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string func = "\"func\"";
        public const string add_prefix = "\"add-prefix\"";
        public const string m2_suffix = "\"m2-suffix\"";
    }

}
