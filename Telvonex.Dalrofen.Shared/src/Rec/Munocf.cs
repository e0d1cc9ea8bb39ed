/*
 * Maps one row of PUB.munocf, the receipting operator masterfile, to properties, with Columns
 * giving each property's quoted column name. It does no processing of its own, and every value,
 * the password fields included, is held exactly as assigned.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec  // Receipting Operator Masterfile. (Operator)
{
    [META.TableMetadata("PUB.munocf", "rec",
        Description = "Receipting Operator Masterfile. (Operator")]
    internal class Munocf
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string op_code = "\"op-code\"";
            public const string password = "\"password\"";
            public const string full_name = "\"full-name\"";
            public const string current_mmf = "\"current-mmf\"";
            public const string prepaid_uname = "\"prepaid-uname\"";
            public const string prepaid_id = "\"prepaid-id\"";
            public const string prepaid_pswd = "\"prepaid-pswd\"";
            public const string pass_last_date = "\"pass-last-date\"";
            public const string pass_history = "\"pass-history\"";
        }
        #endregion
        #region " Fields "
        public string op_code { get; set; } = string.Empty;
        public string password { get; set; } = string.Empty;
        public string full_name { get; set; } = string.Empty;
        public int current_mmf { get; set; }
        public string prepaid_uname { get; set; } = string.Empty;
        public int prepaid_id { get; set; }
        public string prepaid_pswd { get; set; } = string.Empty;
        /// <summary>
        /// pass_last_date starts at DateTime.MinValue, so an operator built in code without it
        /// carries that placeholder date.
        /// </summary>
        public DateTime pass_last_date { get; set; } = DateTime.MinValue;
        /// <summary>
        /// pass_history is a single string; this class does not split or parse it.
        /// </summary>
        public string pass_history { get; set; } = string.Empty;
        #endregion
    }
}
