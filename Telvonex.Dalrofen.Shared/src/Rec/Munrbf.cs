/*
 * Maps one row of PUB.munrbf, the bank maintenance file, to a code and a description, with Columns
 * giving their quoted column names. Both start as empty strings when a row is built in code.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Bank Maintenance File
{
    [META.TableMetadata("PUB.munrbf", "rec",
        Description = "Bank Maintenance File")]
    internal class Munrbf
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string descr = "\"descr\"";
        }
        #endregion
        #region " Fields "
        public string code { get; set; } = string.Empty;
        public string descr { get; set; } = string.Empty;
        #endregion
    }
}
