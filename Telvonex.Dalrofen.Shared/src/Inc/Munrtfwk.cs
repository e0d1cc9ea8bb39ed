/*
 * Maps rows of PUB.munrtfwk as a flat record of acc, meter_no, ew, tarif, a decimal reading and
 * last_pay_date, with Columns giving each quoted column name; last_pay_date reads as
 * DateTime.MinValue until it is assigned.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrtfwk", "inc",
    Description = "munrtfwk. (Work File for mun020ol.p)")]
internal class Munrtfwk
{
    public decimal acc { get; set; }
    public string meter_no { get; set; } = string.Empty;
    /// <summary>
    /// ew holds the raw column text, and nothing here limits which values it may take.
    /// </summary>
    public string ew { get; set; } = string.Empty;
    public int tarif { get; set; }
    public decimal reading { get; set; }
    public DateTime last_pay_date { get; set; } = DateTime.MinValue;
    internal static class Columns
    {
        public const string acc = "\"acc\"";
        public const string meter_no = "\"meter-no\"";
        public const string ew = "\"ew\"";
        public const string tarif = "\"tarif\"";
        public const string reading = "\"reading\"";
        public const string last_pay_date = "\"last-pay-date\"";
    }
}
