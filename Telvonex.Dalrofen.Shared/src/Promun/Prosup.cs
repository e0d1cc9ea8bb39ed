/*
 * Maps the PUB.prosup settings row: a test-system flag, an address and port, XML paths, file names
 * and request and response text, a manual export path and file name, a user name and password, and
 * a company number. Columns gives their quoted SQL names, in an order that differs from the
 * properties.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.prosup", "promun", Description = "prosup")]
internal class Prosup
{
    public bool test_system { get; set; }
    public string ip_address { get; set; } = string.Empty;
    /// <summary>
    /// The port is kept as text, so whatever uses it has to convert it to a number.
    /// </summary>
    public string port_no { get; set; } = string.Empty;
    public string xml_path { get; set; } = string.Empty;
    public string xml_filename { get; set; } = string.Empty;
    public string network { get; set; } = string.Empty;
    public string man_export_path { get; set; } = string.Empty;
    public string xml_responce { get; set; } = string.Empty;
    public string xml_request { get; set; } = string.Empty;
    public string user_name { get; set; } = string.Empty;
    public string password { get; set; } = string.Empty;
    public string man_export_filename { get; set; } = string.Empty;
    /// <summary>
    /// Number of the company these settings belong to, as on the Proserver and Splctl rows.
    /// </summary>
    public int company { get; set; }


    /// <summary>
    /// Lookup is by constant name, so the order of these entries does not matter.
    /// </summary>
    internal static class Columns
    {
        public const string ip_address = "\"ip-address\"";
        public const string port_no = "\"port-no\"";
        public const string xml_path = "\"xml-path\"";
        public const string xml_filename = "\"xml-filename\"";
        public const string network = "\"network\"";
        public const string man_export_path = "\"man-export-path\"";
        public const string xml_responce = "\"xml-responce\"";
        public const string xml_request = "\"xml-request\"";
        public const string user_name = "\"user-name\"";
        public const string password = "\"password\"";
        public const string test_system = "\"test-system\"";
        public const string man_export_filename = "\"man-export-filename\"";
        public const string company = "\"company\"";
    }
}
