/*
 * Maps a PUB.procomp row naming a table and a field, with two separate booleans, compulsary and
 * compulsary_db. Both default to false.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// procomp. (Holds a record of all promun compulsary fields for users)
    /// </summary>
    [TableMetadata("PUB.procomp", "promun", Description = "procomp. (Holds a record of all promun compulsary fields for users)")]
    internal class Procomp
    {
        public string table_name { get; set; } = string.Empty;
        public string field_name { get; set; } = string.Empty;
        public bool compulsary { get; set; }
        public bool compulsary_db { get; set; }

		internal static class Columns
	    {
			/// <summary>
			/// table_name, field_name and compulsary_db gain hyphens. compulsary keeps its spelling
			/// and is only quoted.
			/// </summary>
			public const string table_name = "\"table-name\"";
		    public const string field_name = "\"field-name\"";
		    public const string compulsary = "\"compulsary\"";
		    public const string compulsary_db = "\"compulsary-db\"";
	    }
	}
}
