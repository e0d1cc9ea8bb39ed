/*
 * Maps one row of the PUB.farsdf table to a plain object with settable properties, and keeps the
 * table's quoted column names beside it in Columns. Each property pairs with a constant in Columns
 * of the same C# name. Where a column name has hyphens, the property swaps them for underscores,
 * as con_type does for "con-type", because a hyphen cannot appear in a C# identifier. The class
 * holds no logic or validation, only storage.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Every string property starts as string.Empty, so a new instance holds no null strings until one
/// is assigned. Numeric properties start at zero and the bool starts at false.
/// </summary>
[TableMetadata("PUB.farsdf", "exd", Description = "Stocktake Transactions")]
internal class Farsdf
{
    public string assetcode { get; set; } = string.Empty;
    public string officecode { get; set; } = string.Empty;
    public string officeentry { get; set; } = string.Empty;
    public string noaccmessage { get; set; } = string.Empty;
    public string assetentry { get; set; } = string.Empty;
    public string assetnote { get; set; } = string.Empty;
    public int sequence { get; set; }
    /// <summary>
    /// The row's date and time are held as two int values, adate and atime. Sibling entities such
    /// as Fartdf use DateTime for dates, so any conversion between the two forms must happen
    /// outside this class.
    /// </summary>
    public int adate { get; set; }
    public int atime { get; set; }
    public string readercode { get; set; } = string.Empty;
    public int cycle { get; set; }
    public string assetdesc { get; set; } = string.Empty;
    public string usernote { get; set; } = string.Empty;
    public bool created { get; set; }
    public string images { get; set; } = string.Empty;
    /// <summary>
    /// The spelling and capital L of Lattitude match its column constant exactly. Because the
    /// constant is a quoted identifier, its case and spelling must stay as the column has them.
    /// </summary>
    public decimal Lattitude { get; set; }
    public decimal longitude { get; set; }
    public int con_type { get; set; }
    public decimal adj_useful_life { get; set; }
    public string transdesc { get; set; } = string.Empty;
    public string serial_no { get; set; } = string.Empty;
    public int asset_qty { get; set; }
    public string Ful_ID { get; set; } = string.Empty;
    public string Update_user { get; set; } = string.Empty;
    public int ful_version { get; set; }
    public string ful_file { get; set; } = string.Empty;
    public decimal code { get; set; }
    public string assetcode_comment { get; set; } = string.Empty;
    public string assetcode_test { get; set; } = string.Empty;
    public string assetcode_dam_pic { get; set; } = string.Empty;
    public string assetcode_pic_url { get; set; } = string.Empty;
    public string revised_descrip { get; set; } = string.Empty;
    public string revised_post { get; set; } = string.Empty;
    public string revised_ser_no { get; set; } = string.Empty;
    public int revised_qty { get; set; }

    /// <summary>
    /// Each constant holds the column name already wrapped in double quotes, so the identifier
    /// keeps its case and may contain hyphens. Text built from these constants already carries the
    /// quotes and must not add another pair.
    /// </summary>
    internal static class Columns
    {
        public const string assetcode = "\"assetcode\"";
        public const string officecode = "\"officecode\"";
        public const string officeentry = "\"officeentry\"";
        public const string noaccmessage = "\"noaccmessage\"";
        public const string assetentry = "\"assetentry\"";
        public const string assetnote = "\"assetnote\"";
        public const string sequence = "\"sequence\"";
        public const string adate = "\"adate\"";
        public const string atime = "\"atime\"";
        public const string readercode = "\"readercode\"";
        public const string cycle = "\"cycle\"";
        public const string assetdesc = "\"assetdesc\"";
        public const string usernote = "\"usernote\"";
        public const string created = "\"created\"";
        public const string images = "\"images\"";
        public const string Lattitude = "\"Lattitude\"";
        public const string longitude = "\"longitude\"";
        /// <summary>
        /// This shows the naming rule: the property con_type pairs with the column "con-type". The
        /// same holds for every underscore name from here down.
        /// </summary>
        public const string con_type = "\"con-type\"";
        public const string adj_useful_life = "\"adj-useful-life\"";
        public const string transdesc = "\"transdesc\"";
        public const string serial_no = "\"serial-no\"";
        public const string asset_qty = "\"asset-qty\"";
        public const string Ful_ID = "\"Ful-ID\"";
        public const string Update_user = "\"Update-user\"";
        public const string ful_version = "\"ful-version\"";
        public const string ful_file = "\"ful-file\"";
        public const string code = "\"code\"";
        public const string assetcode_comment = "\"assetcode-comment\"";
        public const string assetcode_test = "\"assetcode-test\"";
        public const string assetcode_dam_pic = "\"assetcode-dam-pic\"";
        public const string assetcode_pic_url = "\"assetcode-pic-url\"";
        public const string revised_descrip = "\"revised-descrip\"";
        public const string revised_post = "\"revised-post\"";
        public const string revised_ser_no = "\"revised-ser-no\"";
        public const string revised_qty = "\"revised-qty\"";
    }
}
