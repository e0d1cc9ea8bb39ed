/*
 * Holds one IDP objective row, keyed by company and objective number, with a description; Columns
 * holds the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpobj", "exd", Description = "IDP Objectives")]
internal class Idpobj
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Objective
    /// </summary>
    public int idp_objective { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        /// <summary>
        /// idp_objective becomes idp-objective, because each underscore in a property name is a
        /// hyphen in the column name.
        /// </summary>
        public const string idp_objective = "\"idp-objective\"";
        public const string description = "\"description\"";
    }
}
