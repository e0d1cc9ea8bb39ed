using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// wages costing - direct allocation
/// </summary>
[TableMetadata("PUB.paycst", "hrs", Description = "wages costing - direct allocation")]
internal class Paycst
{
    /// <summary>
    /// Employee whose wages are allocated directly to the GL account below.
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>INIT ref var ?</summary>
    public string @ref { get; set; } = string.Empty;

    /// <summary>INIT gl-acc var x(40)</summary>
    public string gl_acc { get; set; } = string.Empty;

    /// <summary>INIT amt var ->>,>>>,>>9.99</summary>
    public decimal amt { get; set; }

    /// <summary>INIT hrs var ->>>,>>9.99</summary>
    public decimal hrs { get; set; }

    /// <summary>INIT item_code var ?</summary>
    public int item_code { get; set; }

    /// <summary>INIT pay_freq var x(3)</summary>
    public string pay_freq { get; set; } = string.Empty;

    /// <summary>
    /// nproject, region and ncosting appear together here and in Paycstpar, Paydcf and Paydpc.
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    public string region { get; set; } = string.Empty;

    public string ncosting { get; set; } = string.Empty;

    /// <summary>
    /// The constants are ordered differently from the properties. Each is matched by name, not by
    /// position.
    /// </summary>
    internal static class Columns
    {
        public const string pay_freq = "\"pay-freq\"";
        public const string emp_code = "\"emp-code\"";
        public const string item_code = "\"item-code\"";
        public const string @ref = "\"ref\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string amt = "\"amt\"";
        public const string hrs = "\"hrs\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
    }
}
