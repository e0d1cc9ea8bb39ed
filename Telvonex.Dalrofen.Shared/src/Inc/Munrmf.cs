/*
 * Holds one row of the PUB.munrmf table as a plain property bag. Several columns arrive as
 * semicolon-separated text, and each of these has a companion getter that splits and parses it
 * into a typed list on every read. The getters never throw on bad data: empty input yields an
 * empty list, and blank, "?" or unparseable segments become a default value. The nested Columns
 * class supplies the matching quoted, hyphenated column names for use as identifiers in SQL text.
 */
using System.Globalization;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrmf", "inc", Description = "Debtors Meter File. (Meter Readings File)")]
public class Munrmf
{
    public decimal acc { get; set; }
    public string meter_no { get; set; } = string.Empty;
    public string ew { get; set; } = string.Empty;

    public int type { get; set; }
    public int tarif { get; set; }
    public decimal factor { get; set; }

    /// <summary>
    /// Raw semicolon-separated text. readValues is derived from it and has no setter, so changes
    /// must be made here.
    /// </summary>
    public string read { get; set; } = string.Empty;
    /// <summary>
    /// Built afresh on each access, so editing the returned list does not change read, and every
    /// call parses again. A value is kept for each non-empty segment: "12.5;?;;abc" splits into
    /// "12.5", "?" and "abc" (the empty middle segment is dropped) and gives 12.5, 0, 0. A zero may
    /// therefore mean either a missing reading or a real zero.
    /// </summary>
    public List<decimal> readValues 
    { 
        get 
        {
            // Null or empty text returns an empty list rather than a list holding one zero.
            if (string.IsNullOrEmpty(read))
            {
                return new List<decimal>();
            }
            // NumberStyles.Number also allows thousands separators and a sign, so "1,250.75"
            // parses to 1250.75 and "-3" parses to -3.
            return read.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => 
                  {
                      string trimmed = s?.Trim();
                      if (string.IsNullOrWhiteSpace(trimmed) || trimmed == "?") return 0m;
                      // decimal.TryParse uses the invariant culture, so "1.5" parses the same
                      // whatever the host's culture settings.
                      return decimal.TryParse(trimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0m;
                  })
                  .ToList(); 
        } 
    }
    public decimal consum { get; set; }
    public decimal basic { get; set; }
    public decimal amt { get; set; }
    public decimal extra { get; set; }
    public string read_date { get; set; } = string.Empty;
    /// <summary>
    /// Uses the same splitting rules as readValues, but DateTime.TryParse is given no culture here.
    /// The host's current culture therefore decides the day/month order and separators, so the same
    /// text can parse differently on another machine.
    /// </summary>
    public List<DateTime> read_dateValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(read_date))
            {
                return new List<DateTime>();
            }
            return read_date.Split(';', StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => 
                            {
                                string trimmed = s?.Trim();
                                if (string.IsNullOrWhiteSpace(trimmed) || trimmed == "?") 
                                {
                                    // DateTime.MinValue marks a missing or unreadable date, the
                                    // same value the DateTime properties below start with.
                                    return DateTime.MinValue;
                                }
                                return DateTime.TryParse(trimmed, out DateTime result) ? result : DateTime.MinValue;
                            })
                            .ToList(); 
        } 
    }
    public int seq_no { get; set; }
    public decimal vat_amt { get; set; }
    public int route { get; set; }
    public int zone { get; set; }
    public string husky { get; set; } = string.Empty;

    public string reason1 { get; set; } = string.Empty;
    /// <summary>
    /// Each segment is trimmed and then parsed as an integer with the current culture. A decimal
    /// such as "2.0" fails int parsing and becomes 0, as do "?" and blanks.
    /// </summary>
    public List<int> reason1Values 
    { 
        get 
        {
            if (string.IsNullOrEmpty(reason1))
            {
                return new List<int>();
            }
            return reason1.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => 
                  {
                      string trimmed = s?.Trim();
                      if (string.IsNullOrWhiteSpace(trimmed) || trimmed == "?") return 0;
                      return int.TryParse(trimmed, out int result) ? result : 0;
                  })
                  .ToList(); 
        } 
    }
    public string reason2 { get; set; } = string.Empty;
    public List<int> reason2Values 
    { 
        get 
        {
            if (string.IsNullOrEmpty(reason2))
            {
                return new List<int>();
            }
            // Unlike reason1Values, the segment is not trimmed first, but int.TryParse's default
            // style permits leading and trailing white space, so " 5 " still gives 5. " ?" is not
            // equal to "?", yet it fails parsing and also gives 0.
            return reason2.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0)
                  .ToList(); 
        } 
    }
    public string reason3 { get; set; } = string.Empty;
    /// <summary>
    /// Parsed exactly as reason2Values.
    /// </summary>
    public List<int> reason3Values 
    { 
        get 
        {
            if (string.IsNullOrEmpty(reason3))
            {
                return new List<int>();
            }
            return reason3.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0)
                  .ToList(); 
        } 
    }
    public string averaged { get; set; } = string.Empty;
    /// <summary>
    /// Accepts "true" or "false" in any case through bool.TryParse; otherwise "yes" in any case, or
    /// "1", counts as true. Every other segment, including "no", "0" and "?", is false, so
    /// "yes;0;TRUE;?" gives true, false, true, false. A false entry cannot be told apart from a
    /// missing one.
    /// </summary>
    public List<bool> averagedValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(averaged))
            {
                return new List<bool>();
            }
            return averaged.Split(';', StringSplitOptions.RemoveEmptyEntries)
                   .Select(s => 
                   {
                       string trimmed = s?.Trim();
                       if (string.IsNullOrWhiteSpace(trimmed) || trimmed == "?") return false;
                       return bool.TryParse(trimmed, out bool result) ? result : (trimmed.ToLower() == "yes" || trimmed == "1" || trimmed.ToLower() == "true");
                   })
                   .ToList(); 
        } 
    }
    public int meter_id { get; set; }
    public int old_meter_id { get; set; }
    public int company { get; set; }
    public DateTime del_date { get; set; } = DateTime.MinValue;
    public int mins { get; set; }
    public string outlet { get; set; } = string.Empty;
    public int algorithm { get; set; }
    public bool meter_blocked { get; set; }
    public string group_sales { get; set; } = string.Empty;
    public string block_reason { get; set; } = string.Empty;
    public int amps { get; set; }
    public string phase { get; set; } = string.Empty;
    public int tarif_index { get; set; }
    public decimal est_cons { get; set; }
    public decimal est_amt { get; set; }
    public decimal est_vat { get; set; }
    public int pipe_width { get; set; }
    public bool sms { get; set; }
    public string private_main { get; set; } = string.Empty;
    public string old_meter { get; set; } = string.Empty;
    public string Comment1 { get; set; } = string.Empty;
    public string Comment2 { get; set; } = string.Empty;
    public decimal lattitude { get; set; }
    public decimal longitude { get; set; }
    public string retries { get; set; } = string.Empty;
    /// <summary>
    /// retries and verified_flag follow the same integer rules as reason2Values: no trim, and
    /// blanks, "?" or bad numbers become 0.
    /// </summary>
    public List<int> retriesValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(retries))
            {
                return new List<int>();
            }
            return retries.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0)
                  .ToList(); 
        } 
    }
    public string verified_flag { get; set; } = string.Empty;
    public List<int> verified_flagValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(verified_flag))
            {
                return new List<int>();
            }
            return verified_flag.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out int result) ? result : 0)
                  .ToList(); 
        } 
    }
    public string variance_used { get; set; } = string.Empty;
    /// <summary>
    /// Unlike readValues, the segment is not trimmed, but NumberStyles.Number already allows
    /// surrounding white space, so " 2.5 " still parses to 2.5.
    /// </summary>
    public List<decimal> variance_usedValues 
    { 
        get 
        {
            if (string.IsNullOrEmpty(variance_used))
            {
                return new List<decimal>();
            }
            // Parsed with the invariant culture. Blank, "?" or unparseable segments count as 0m.
            return variance_used.Split(';', StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result) ? result : 0m)
                  .ToList(); 
        } 
    }
    public int dails { get; set; }
    public string location_code { get; set; } = string.Empty;
    public string reader_code { get; set; } = string.Empty;
    /// <summary>
    /// Unlike read_date, no list getter parses this text.
    /// </summary>
    public string read_time { get; set; } = string.Empty;
    public decimal serv_id { get; set; }
    public DateTime creation_date { get; set; } = DateTime.MinValue;
    public decimal erf_id { get; set; }
    public decimal unit_id { get; set; }
    public int category { get; set; }
    public DateTime install_date { get; set; } = DateTime.MinValue;
    public DateTime import_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Database column names for each property, wrapped in double quotes so that hyphenated names
    /// such as "meter-no" stay a single SQL identifier. Each name comes from its property by
    /// turning underscores into hyphens, e.g. seq_no becomes "seq-no"; Comment1 and Comment2 keep
    /// their capital letter. A property added to the class has no column name until a constant is
    /// added here.
    /// </summary>
    public static class Columns
    {
        public const string acc = "\"acc\"";
        public const string meter_no = "\"meter-no\"";
        public const string ew = "\"ew\"";
        public const string type = "\"type\"";
        public const string tarif = "\"tarif\"";
        public const string factor = "\"factor\"";
        public const string read = "\"read\"";
        public const string consum = "\"consum\"";
        public const string basic = "\"basic\"";
        public const string amt = "\"amt\"";
        public const string extra = "\"extra\"";
        public const string read_date = "\"read-date\"";
        public const string seq_no = "\"seq-no\"";
        public const string vat_amt = "\"vat-amt\"";
        public const string route = "\"route\"";
        public const string zone = "\"zone\"";
        public const string husky = "\"husky\"";
        public const string reason1 = "\"reason1\"";
        public const string reason2 = "\"reason2\"";
        public const string reason3 = "\"reason3\"";
        public const string averaged = "\"averaged\"";
        public const string meter_id = "\"meter-id\"";
        public const string old_meter_id = "\"old-meter-id\"";
        public const string del_date = "\"del-date\"";
        public const string company = "\"company\"";
        public const string mins = "\"mins\"";
        public const string outlet = "\"outlet\"";
        public const string algorithm = "\"algorithm\"";
        public const string meter_blocked = "\"meter-blocked\"";
        public const string group_sales = "\"group-sales\"";
        public const string block_reason = "\"block-reason\"";
        public const string amps = "\"amps\"";
        public const string phase = "\"phase\"";
        public const string tarif_index = "\"tarif-index\"";
        public const string est_cons = "\"est-cons\"";
        public const string est_amt = "\"est-amt\"";
        public const string est_vat = "\"est-vat\"";
        public const string pipe_width = "\"pipe-width\"";
        public const string sms = "\"sms\"";
        public const string private_main = "\"private-main\"";
        public const string old_meter = "\"old-meter\"";
        public const string Comment1 = "\"Comment1\"";
        public const string Comment2 = "\"Comment2\"";
        public const string lattitude = "\"lattitude\"";
        public const string longitude = "\"longitude\"";
        public const string retries = "\"retries\"";
        public const string verified_flag = "\"verified-flag\"";
        public const string variance_used = "\"variance-used\"";
        public const string dails = "\"dails\"";
        public const string location_code = "\"location-code\"";
        public const string reader_code = "\"reader-code\"";
        public const string read_time = "\"read-time\"";
        public const string serv_id = "\"serv-id\"";
        public const string creation_date = "\"creation-date\"";
        public const string erf_id = "\"erf-id\"";
        public const string unit_id = "\"unit-id\"";
        public const string category = "\"category\"";
        public const string install_date = "\"install-date\"";
        public const string import_date = "\"import-date\"";
    }
}
