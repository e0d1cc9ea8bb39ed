/*
 * Holds one PUB.iglycc year close control row for a company and year close number, with a
 * description and two flags, and uses Columns for the quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.iglycc", "exd", Description = "Year Close Control")]
internal class Iglycc
{
    public int company { get; set; }
    public int yc_no { get; set; }
    public string description { get; set; } = string.Empty;
    /// <summary>
    /// The two flags are independent booleans and default to false, so a new instance has both
    /// updates switched off.
    /// </summary>
    public bool update_cbls_ty { get; set; }
    public bool update_bfwd_ny { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string yc_no = "\"yc-no\"";
        public const string description = "\"description\"";
        public const string update_cbls_ty = "\"update-cbls-ty\"";
        public const string update_bfwd_ny = "\"update-bfwd-ny\"";
    }
}
