using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Maps PUB.propmf, the persons file; every text field defaults to an empty string so a new record
/// never holds null.
/// </summary>
[TableMetadata("PUB.propmf", "promun", Description = "Persons File. (PROMUN Persons File)")]
internal class Propmf
{
    public string id { get; set; } = string.Empty;  /*  Party identification document number   */
    public string first_name { get; set; } = string.Empty;  /*  Party first name                       */
    public string surname { get; set; } = string.Empty;     /*  Party surname                          */
    public string paddr1 { get; set; } = string.Empty ;     /*  the first address to the Party              */
    public string paddr2 { get; set; } = string.Empty ;     /*  Party Address second line                   */
    public string paddr3 { get; set; } = string.Empty ;     /*  Party Address third line                    */
    public string pcode { get; set; } = string.Empty;       /*  Party Address post code                     */
    public string language { get; set; } = string.Empty;    /*  Party language                              */
    /// <summary>
    /// The sortname is used only when the party is a company, so person rows may leave it empty.
    /// </summary>
    public string sortname { get; set; } = string.Empty;    /*  If the Party is a Company, then this field   
                                                                  holds the sort name.                        */
    public string home_phone { get; set; } = string.Empty;  /*  the Party's Home Telephone number           */
    public string buss_phone { get; set; } = string.Empty;  /*  the parties Business Telephone number       */
    public string fax { get; set; } = string.Empty;         /*  the parties Business Fax number             */
    public string cell_phone { get; set; } = string.Empty;  /*  the client's Cell-phone number              */
    public string email { get; set; } = string.Empty;       /*  The party's Email address                   */
    public string inits { get; set; } = string.Empty;       /*  Party Initials                              */
    /// <summary>
    /// DateTime.MinValue marks an unknown birth date, so age checks must treat it as missing rather
    /// than as a real year.
    /// </summary>
    public DateTime birth_date { get; set; } = DateTime.MinValue;      /*  Date Of Birth                               */
    public string sex { get; set; } = string.Empty;         /*  Sex                                         */


    /// <summary>
    /// Hyphenated columns such as first-name, home-phone, buss-phone, cell-phone and birth-date
    /// must stay quoted in SQL; the others are quoted too so every column is written the same way.
    /// </summary>
    internal static class Columns
    {
        public const string id = "\"id\"";
        public const string first_name = "\"first-name\"";
        public const string surname = "\"surname\"";
        public const string paddr1 = "\"paddr1\"";
        public const string paddr2 = "\"paddr2\"";
        public const string paddr3 = "\"paddr3\"";
        public const string pcode = "\"pcode\"";
        public const string language = "\"language\"";
        public const string sortname = "\"sortname\"";
        public const string home_phone = "\"home-phone\"";
        public const string buss_phone = "\"buss-phone\"";
        public const string fax = "\"fax\"";
        public const string cell_phone = "\"cell-phone\"";
        public const string email = "\"email\"";
        public const string inits = "\"inits\"";
        public const string birth_date = "\"birth-date\"";
        public const string sex = "\"sex\"";
    }
}
