using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Various Data Details
/// </summary>
[TableMetadata("PUB.munrtfm", "inc",Description = "Reconnection Transaction File")]
internal class Munrtfm
{
    /// <summary>
    /// Account Number
    /// </summary>
    public decimal acc { get; set; }

    /// <summary>
    /// Job Number
    /// </summary>
    public int job_no { get; set; }

    /// <summary>
    /// Type
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// Electricity Amps
    /// </summary>
    public int amps { get; set; }

    /// <summary>
    /// Electricity Kva
    /// </summary>
    public int kva { get; set; }

    /// <summary>
    /// Temp Electricity
    /// </summary>
    public bool temp { get; set; }

    /// <summary>
    /// Diameter   Type:3
    /// </summary>
    public int width { get; set; }

    /// <summary>
    /// Number of Pans    Type:1
    /// </summary>
    public int pans { get; set; }

    /// <summary>
    /// Number of Urinals    Type:1
    /// </summary>
    public int urinals { get; set; }

    /// <summary>
    /// Length of Sewer    Type:2
    /// </summary>
    public int length { get; set; }

    /// <summary>
    /// Water Reading  Not Used!!!
    /// </summary>
    public decimal reading { get; set; }
    /// <summary>
    /// The meter number is a string, so leading zeros and letters are kept.
    /// </summary>
    public string meter_no { get; set; } = string.Empty;

    /// <summary>
    /// Electricity / Water
    ///           Type:Text:1
    /// </summary>
    public string ew { get; set; } = string.Empty;

    /// <summary>
    /// These properties have no summaries, but each still has a matching constant in Columns.
    /// </summary>
    public string st_code { get; set; } = string.Empty;
    public string phase { get; set; } = string.Empty;
    /// <summary>
    /// This date defaults to DateTime.MinValue when not set, like the dates in Munrtf.
    /// </summary>
    public DateTime date { get; set; } = DateTime.MinValue;
    public int meter_id { get; set; }

    /// <summary>
    /// These constants map this class's properties to their quoted column names, which contain
    /// hyphens where the properties use underscores.
    /// </summary>
    internal static class Columns
    {
        public const string acc = "\"acc\"";
        public const string meter_no = "\"meter-no\"";
        public const string ew = "\"ew\"";
        public const string job_no = "\"job-no\"";
        public const string st_code = "\"st-code\"";
        public const string type = "\"type\"";
        public const string phase = "\"phase\"";
        public const string amps = "\"amps\"";
        public const string kva = "\"kva\"";
        public const string temp = "\"temp\"";
        public const string width = "\"width\"";
        public const string pans = "\"pans\"";
        public const string urinals = "\"urinals\"";
        public const string length = "\"length\"";
        /// <summary>
        /// "date" is quoted the same way as the other columns.
        /// </summary>
        public const string date = "\"date\"";
		public const string reading = "\"reading\"";
        public const string meter_id = "\"meter-id\"";
    }
}
