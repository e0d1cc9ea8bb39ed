/*
 * Maps a row of PUB.munrtfc to a mutable object, keeping the quoted, hyphenated column names in
 * Columns; job_no and st_code match Munrtf's fields in name and type.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.munrtfc", "inc", Description = "Connection Charges")]
internal class Munrtfc
{
	public int job_no { get; set; }

	public string st_code { get; set; } = string.Empty;

	public decimal amt { get; set; }

	public int qty { get; set; }

	/// <summary>
	/// total is stored, not computed, so nothing here keeps it equal to amt times qty.
	/// </summary>
	public decimal total { get; set; }

	public string linked_job_type { get; set; } = string.Empty;

	public int ind { get; set; }

	internal static class Columns
	{
		public const string job_no = "\"job-no\"";
		public const string st_code = "\"st-code\"";
		public const string amt = "\"amt\"";
		public const string qty = "\"qty\"";
		public const string total = "\"total\"";
		public const string ind = "\"ind\"";
		public const string linked_job_type = "\"linked-job-type\"";
	}
}
