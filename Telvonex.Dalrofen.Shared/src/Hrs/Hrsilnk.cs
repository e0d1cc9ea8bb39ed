/*
 * Maps one PUB.hrsilnk row, three integers linking an employee code to an image code and type,
 * with their quoted column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.hrsilnk", "hrs", Description = "Emloyee Image Link")]
internal class Hrsilnk
{
    public int emp_code { get; set; }
    public int imgcode { get; set; }
    public int imgtype { get; set; }

    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string imgcode = "\"imgcode\"";
        public const string imgtype = "\"imgtype\"";
    }
}
