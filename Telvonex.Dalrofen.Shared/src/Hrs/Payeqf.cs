/*
 * Maps a row of PUB.payeqf in the hrs group onto an object of three int properties, each
 * defaulting to 0. Columns gives their quoted, hyphenated names in the same order.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

using Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// payeqf. (employee qualifications)
/// </summary>
[TableMetadata("PUB.payeqf", "hrs", Description = "payeqf. (employee qualifications)")]
internal class Payeqf
{
    #region Public Properties

    /// <summary>
    /// emp-code
    /// </summary>
    public int emp_code { get; set; } = 0;

    /// <summary>
    /// seq-no
    /// </summary>
    public int seq_no { get; set; } = 0;

    /// <summary>
    /// code
    /// </summary>
    public int code { get; set; } = 0;
    #endregion Public Properties

    #region Column Metadata

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// The hyphen survives only inside the quoted string; the property uses seq_no.
        /// </summary>
        public const string seq_no = "\"seq-no\"";
        public const string code = "\"code\"";
    }

    #endregion
}
