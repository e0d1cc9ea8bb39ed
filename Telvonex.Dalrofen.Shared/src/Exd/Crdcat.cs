/*
 * Maps a row of PUB.crdcat that holds four numbers. qpf_no, br_code and cmf_code have the same
 * names and types as the properties on Crdapf, Crdbrf and Crdcmf, and account is an int.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdcat", "exd", Description = "Creditor Categories")]
internal class Crdcat
{
    public decimal qpf_no { get; set; }

    public int br_code { get; set; }

    public int account { get; set; }

    public int cmf_code { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string qpf_no = "\"qpf-no\"";
        public const string br_code = "\"br-code\"";
        public const string account = "\"account\"";
        public const string cmf_code = "\"cmf-code\"";
    }
    #endregion
}
