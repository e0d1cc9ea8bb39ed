/*
 * Maps one row of the PUB.promand table, which names a field of a file along with its description,
 * a mandatory flag and an error message. Columns gives the quoted SQL name of each column.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.promand", "promun", Description = "promand. (Holds fields that are user defined mandatory fields)")]
internal class Promand
{
    public string file_name { get; set; } = string.Empty;   /*  Main file name        */
    public string field_name { get; set; } = string.Empty;  /*  Field Name            */
    public string field_desc { get; set; } = string.Empty;  /*  Field The description */
    public bool Mandatory { get; set; }                     /*  Is the field mandatory */
    public string error_msg { get; set; } = string.Empty;   /*  Error message         */


    internal static class Columns
    {
        public const string file_name = "\"file-name\"";
        public const string field_name = "\"field-name\"";
        public const string field_desc = "\"field-desc\"";
        /// <summary>
        /// The capital M is part of the name, and a double-quoted SQL identifier is matched by its
        /// exact case.
        /// </summary>
        public const string Mandatory = "\"Mandatory\"";
        public const string error_msg = "\"error-msg\"";
    }
}
