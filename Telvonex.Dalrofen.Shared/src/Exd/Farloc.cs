/*
 * Maps one row of PUB.farloc: location number, name, contact phone and person, a pass code,
 * integer town and building codes, decimal coordinates, Grad_nr and an Active flag.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farloc", "exd", Description = "Fixed Assets Location File. Keeps Names Of People")]
internal class Farloc
{
    public string loc_no { get; set; } = string.Empty;
    public string loc_name { get; set; } = string.Empty;
    public string loc_phone { get; set; } = string.Empty;
    public string loc_person { get; set; } = string.Empty;
    public string pass_code { get; set; } = string.Empty;
    public int town { get; set; }
    public int building { get; set; }
    /// <summary>
    /// Lattitude keeps the spelling of its column, and the quoted constant must match it exactly,
    /// so renaming the property does not rename the column.
    /// </summary>
    public decimal Lattitude { get; set; }
    public decimal longitude { get; set; }
    public string Grad_nr { get; set; } = string.Empty;
    /// <summary>
    /// Active is a bool, so an unset row reads as inactive.
    /// </summary>
    public bool Active { get; set; }

    internal static class Columns
    {
        public const string loc_no = "\"loc-no\"";
        public const string loc_name = "\"loc-name\"";
        public const string loc_phone = "\"loc-phone\"";
        public const string loc_person = "\"loc-person\"";
        public const string pass_code = "\"pass-code\"";
        public const string town = "\"town\"";
        public const string building = "\"building\"";
        public const string Lattitude = "\"Lattitude\"";
        public const string longitude = "\"longitude\"";
        public const string Grad_nr = "\"Grad-nr\"";
        public const string Active = "\"Active\"";
    }
}
