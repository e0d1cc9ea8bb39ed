using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paycstpar
/// </summary>
[TableMetadata("PUB.paycstpar", "hrs", Description = "paycstpar")]
internal class Paycstpar
{
    /// <summary>INIT item_code var ?</summary>
    public int item_code { get; set; }

    /// <summary>INIT etype var ?</summary>
    public string etype { get; set; } = string.Empty;

    /// <summary>INIT fund var x(20)</summary>
    public string fund { get; set; } = string.Empty;

    /// <summary>INIT nfunction var x(20)</summary>
    public string nfunction { get; set; } = string.Empty;

    /// <summary>INIT nitem var ?</summary>
    public string nitem { get; set; } = string.Empty;

    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    /// <summary>INIT func var x(6)</summary>
    public string func { get; set; } = string.Empty;

    /// <summary>INIT gl-prefix var x(15)</summary>
    public string gl_prefix { get; set; } = string.Empty;

    /// <summary>INIT gl-suffix var x(70)</summary>
    public string gl_suffix { get; set; } = string.Empty;

    /// <summary>INIT m2-suffix var x(40)</summary>
    public string m2_suffix { get; set; } = string.Empty;

    /// <summary>INIT department var x(20)</summary>
    public string department { get; set; } = string.Empty;

    /// <summary>INIT add-suffix var x(40).</summary>
    public string add_suffix { get; set; } = string.Empty;

    /// <summary>
    /// No description is given. It is stored as text with an empty default.
    /// </summary>
    public string cost_nitem { get; set; } = string.Empty;

    /// <summary>
    /// Quoted column names for query text. Order is not tied to the property order.
    /// </summary>
    internal static class Columns
    {
        public const string etype = "\"etype\"";
        public const string item_code = "\"item-code\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string func = "\"func\"";
        public const string gl_prefix = "\"gl-prefix\"";
        public const string gl_suffix = "\"gl-suffix\"";
        public const string m2_suffix = "\"m2-suffix\"";
        public const string department = "\"department\"";
        public const string add_suffix = "\"add-suffix\"";
        public const string cost_nitem = "\"cost-nitem\"";
    }
}
