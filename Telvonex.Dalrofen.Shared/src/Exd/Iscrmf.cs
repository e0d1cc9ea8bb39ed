/*
 * Holds one PUB.iscrmf store requisition header with company and requisition number keys, a
 * description, a date, pass and authorisation codes and a status. It also stores approved as a
 * semicolon-separated string read through approvedValues.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Store Requisitions Masterfile.
/// </summary>
[TableMetadata("PUB.iscrmf", "exd", Description = "Store Requisitions Masterfile. (Added by Jordan 14 05 2003)")]
internal class Iscrmf
{
    public int company { get; set; }
    public int req_no { get; set; }
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to DateTime.MinValue, not null.
    /// </summary>
    public DateTime date { get; set; } = DateTime.MinValue;
    public string pass_code { get; set; } = string.Empty;
    public string req_status { get; set; } = string.Empty;
    public string auth_code { get; set; } = string.Empty;
    public string approved { get; set; } = string.Empty;
    /// <summary>
    /// Uses the same rules as Iscrdf.approvedValues: bool.TryParse, then "yes" or "1" as true, and
    /// false for the rest. For example, " ;false;Yes" gives [false, false, true]. Null or empty
    /// approved gives an empty list, and each read returns a new list.
    /// </summary>
    public List<bool> approvedValues
    {
        get
        {
            if (!string.IsNullOrEmpty(this.approved))
            {
                return this.approved.Split(';')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .Select(s => 
                    {
                        if (string.IsNullOrWhiteSpace(s) || s == "?") return false;
                        // Handle various boolean representations
                        if (bool.TryParse(s, out var b)) return b;
                        // Check for common boolean representations
                        if (s.ToLower() == "yes" || s == "1" || s.ToLower() == "true") return true;
                        return false;
                    })
                    .ToList();
            }
            return new List<bool>();
        }
    }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string req_no = "\"req-no\"";
        public const string descrip = "\"descrip\"";
        public const string date = "\"date\"";
        public const string pass_code = "\"pass-code\"";
        public const string req_status = "\"req-status\"";
        public const string auth_code = "\"auth-code\"";
        public const string approved = "\"approved\"";
    }
}
