/*
 * Maps one row of PUB.sharepoint: a module, a procedure, a pass code, and paperport and sharepoint
 * text.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.sharepoint", "promun", Description = "Sharepoint Setup")]
internal class Sharepoint
{
    public string module { get; set; } = string.Empty;     /*  Module  */
    public string procedure { get; set; } = string.Empty;  /*  Procedure  */
    public string pass_code { get; set; } = string.Empty;  /*  Pass Code  */
    public string paperport { get; set; } = string.Empty;  /*  Paperport  */
    public string sharepoint { get; set; } = string.Empty; /*  Sharepoint  */


    internal static class Columns
    {
        public const string module = "\"module\"";
        /// <summary>
        /// PROCEDURE is a reserved word in SQL, so the double quotes are needed to use it as a
        /// column name.
        /// </summary>
        public const string procedure = "\"procedure\"";
        public const string pass_code = "\"pass-code\"";
        public const string paperport = "\"paperport\"";
        public const string sharepoint = "\"sharepoint\"";
    }
}
