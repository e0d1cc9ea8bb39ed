using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds one advertisement for posts in an occupation.
/// </summary>
[TableMetadata("PUB.payadv", "hrs", Description = "Advertising of Posts")]
internal class Payadv
{
    /// <summary>
    /// Date date
    /// Payadv/date/adv-date
    /// </summary>
    public DateTime adv_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Adv amount amount
    /// Payadv/amount/adv-amount
    /// </summary>
    public decimal adv_amount { get; set; }
    
    /// <summary>
    /// Modia/Media code mediaCode
    /// Payadv/mediaCode/adv-me-code
    /// </summary>
    public int adv_me_code { get; set; }

    /// <summary>
    /// Number of times occupation advertised for
    /// times
    /// Payadv/times/adv-times
    /// </summary>
    public int adv_times { get; set; }

    /// <summary>
    /// Was advert successfull - y / n(posts filled) success
    /// Payadv/success/adv-success
    /// </summary>
    public bool adv_success { get; set; }
    
    /// <summary>
    /// Number of posts advertised for numberOfPosts
    /// Payadv/numbderOfPosts/adv-num-posts
    /// </summary>
    public int adv_num_posts { get; set; }

    /// <summary>
    /// occupation
    /// occupation
    /// </summary>
    public string occupation { get; set; } = string.Empty;
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// The amount is a decimal.
        /// </summary>
        public const string adv_amount = "\"adv-amount\"";
        /// <summary>
        /// An unset date defaults to DateTime.MinValue.
        /// </summary>
        public const string adv_date = "\"adv-date\"";
        /// <summary>
        /// The media code is an int.
        /// </summary>
        public const string adv_me_code = "\"adv-me-code\"";
        /// <summary>
        /// Adv-times is an int count.
        /// </summary>
        public const string adv_times = "\"adv-times\"";
        /// <summary>
        /// Adv-success is a bool.
        /// </summary>
        public const string adv_success = "\"adv-success\"";
        /// <summary>
        /// Occupation is a string.
        /// </summary>
        public const string occupation = "\"occupation\"";
        /// <summary>
        /// The number of posts is an int.
        /// </summary>
        public const string adv_num_posts = "\"adv-num-posts\"";
    }
}
