/*
 * Maps one row of the municf-banks table, which pairs an income code and a currency with a bank
 * number, to three properties. The table name is itself hyphenated, so the attribute quotes it
 * after the PUB prefix, just as Columns quotes each column.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Income Code / Currency / Bank Mapping.
{
    [META.TableMetadata("PUB.\"municf-banks\"", "rec",
       Description = "Income Code / Currency / Bank Mapping.")]
    internal class MunicfBanks
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string code = "\"code\"";
            public const string currency = "\"currency\"";
            public const string bank = "\"bank\"";
        }
        #endregion
        #region " Fields "
        public string code { get; set; } = string.Empty;
        public string currency { get; set; } = string.Empty;
        public int bank { get; set; }
        #endregion
    }
}
