/*
 * Maps a PUB.munmissa row that holds only a decimal account number and a company number, with the
 * quoted column names "acct-no" and "company" in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Inc
{
    /// <summary>
    /// munmissa. Missa Interface File For Melnovex
    /// </summary>
    [TableMetadata("PUB.munmissa", "inc", Description = "Missa Interface File For Melnovex")]
    internal class Munmissa
    {
        public decimal acct_no { get; set; }

        public int company { get; set; }

        internal static class Columns
        {
            public const string acct_no = "\"acct-no\"";
            public const string company = "\"company\"";
        }
    }
}
