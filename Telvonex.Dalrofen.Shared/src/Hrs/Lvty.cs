using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Defines each leave type, keyed by code.
/// </summary>
[TableMetadata("PUB.lvty", "hrs", Description = "Leave Type")]
internal class Lvty
{
    /// <summary>
    /// Code code / longType
    /// Lvty/lvCode/code
    /// </summary>
    public string code { get; set; } = string.Empty;

    /// <summary>
    /// Descr descrip
    /// Lvty/lvType/descr
    /// </summary>
    public string descr { get; set; } = string.Empty;

    /// <summary>
    /// Cal days calcDays
    /// Lvty/calcDay/cal-days
    /// </summary>
    public bool cal_days { get; set; }

    /// <summary>
    /// Accu accrue
    /// Lvty/accrue/accu
    /// </summary>
    public bool accu { get; set; }

    /// <summary>
    /// Maxm max
    /// Lvty/max/maxm
    /// </summary>
    public decimal maxm { get; set; }

    /// <summary>
    /// Frac fraction
    /// Lvty/fraction/frac
    /// </summary>
    public string frac { get; set; } = string.Empty;

    /// <summary>
    /// Pro rate proRate
    /// Lvty/proRate/pro-rate
    /// </summary>
    public string pro_rate { get; set; } = string.Empty;

    /// <summary>
    /// Grp grouping
    /// Lvty/grouping/grp
    /// </summary>
    public string grp { get; set; } = string.Empty;

    /// <summary>
    /// Neg negative
    /// Lvty/negative/neg
    /// </summary>
    public string neg { get; set; } = string.Empty;

    /// <summary>
    /// Seq sequence
    /// Lvty/sequence/seq
    /// </summary>
    public int seq { get; set; }
    /// <summary>
    /// Quoted names, though only cal-days and pro-rate actually contain hyphens.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// A string key that the leave type columns of the other tables hold.
        /// </summary>
        public const string code = "\"code\"";
        public const string descr = "\"descr\"";
        /// <summary>
        /// Cal-days is a bool here, like lv-cal-days in the parameter tables.
        /// </summary>
        public const string cal_days = "\"cal-days\"";
        public const string accu = "\"accu\"";
        /// <summary>
        /// Maxm is a decimal, while the parameter-table limits are ints.
        /// </summary>
        public const string maxm = "\"maxm\"";
        /// <summary>
        /// Frac, pro-rate, grp and neg are all held as strings, not bools, even where the name
        /// sounds like a flag.
        /// </summary>
        public const string frac = "\"frac\"";
        public const string pro_rate = "\"pro-rate\"";
        public const string grp = "\"grp\"";
        public const string neg = "\"neg\"";
        /// <summary>
        /// Seq is an int and can be used to order the types.
        /// </summary>
        public const string seq = "\"seq\"";
    }
}
