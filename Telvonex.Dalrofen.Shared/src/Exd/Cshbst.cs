// ==============================================================================
// Entity:      Cshbst
// Type:        Entity
// Context:     exd
// Table:       PUB.cshbst
// Description: Cashbook - Bank Statement
// Generated:   2026-08-10
// 
// WARNING: This file is auto-generated. Customizations will be lost on regeneration.
// Extend via PARTIAL CLASS only.
// ==============================================================================
using System.Globalization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using Telvonex.Dalrofen.Contracts.Data;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Interfaces.Dba.Exd;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Cashbook - Bank Statement.
/// </summary>
[TableMetadata("PUB.cshbst", "exd",
    Description = "Cashbook - Bank Statement")]
internal partial class Cshbst
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_seq_no.
    /// </summary>
    public int bst_seq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for tran_type.
    /// </summary>
    public int tran_type { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_stat_num.
    /// </summary>
    public int bst_stat_num { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_refer.
    /// </summary>
    public string bst_refer { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bst_amt.
    /// </summary>
    public decimal bst_amt { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_op_bal.
    /// </summary>
    public decimal bst_op_bal { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_cl_bal.
    /// </summary>
    public decimal bst_cl_bal { get; set; }

    /// <summary>
    /// Gets or sets the value for bst_recon.
    /// </summary>
    public string bst_recon { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bst_tr_tot.
    /// </summary>
    public decimal bst_tr_tot { get; set; }

    /// <summary>
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for narrat.
    /// </summary>
    public string narrat { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tr_date.
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for period.
    /// </summary>
    public int period { get; set; }

    /// <summary>
    /// Gets or sets the value for acc.
    /// </summary>
    public string acc { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for absa_seq.
    /// </summary>
    public decimal absa_seq { get; set; }

    /// <summary>
    /// Gets or sets the value for narrat2.
    /// </summary>
    public string narrat2 { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for narrat3.
    /// </summary>
    public string narrat3 { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_recid.
    /// </summary>
    public int tdf_recid { get; set; }

    /// <summary>
    /// Gets or sets the value for remark.
    /// </summary>
    public string remark { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for acc_ext.
    /// </summary>
    public string acc_ext { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for action.
    /// </summary>
    public string action { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bst_amt_ext.
    /// </summary>
    public string bst_amt_ext { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for eff_datetime.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshbst.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// The hyphenated column names here match the underscored properties only through these
        /// constants or an alias. For example, bst_seq_no maps to "bst-seq-no".
        /// </summary>
        public const string bank = "\"bank\"";
        public const string bst_seq_no = "\"bst-seq-no\"";
        public const string tran_type = "\"tran-type\"";
        public const string bst_stat_num = "\"bst-stat-num\"";
        public const string bst_refer = "\"bst-refer\"";
        public const string bst_amt = "\"bst-amt\"";
        public const string bst_op_bal = "\"bst-op-bal\"";
        public const string bst_cl_bal = "\"bst-cl-bal\"";
        public const string bst_recon = "\"bst-recon\"";
        public const string bst_tr_tot = "\"bst-tr-tot\"";
        public const string company = "\"company\"";
        public const string narrat = "\"narrat\"";
        public const string tr_date = "\"tr-date\"";
        public const string period = "\"period\"";
        public const string acc = "\"acc\"";
        /// <summary>
        /// absa_seq is a decimal column, unlike the int sequence number in bst_seq_no.
        /// </summary>
        public const string absa_seq = "\"absa-seq\"";
        public const string narrat2 = "\"narrat2\"";
        public const string narrat3 = "\"narrat3\"";
        public const string tdf_recid = "\"tdf-recid\"";
        public const string remark = "\"remark\"";
        public const string acc_ext = "\"acc-ext\"";
        public const string action = "\"action\"";
        /// <summary>
        /// bst_amt_ext holds a ';'-separated list of amounts as text. The bst_amt_extValues
        /// property below reads it.
        /// </summary>
        public const string bst_amt_ext = "\"bst-amt-ext\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }

    #endregion
}

/// <summary>
/// Read-only enrichment for <see cref="Cshbst"/>.
/// </summary>
internal partial class Cshbst
{
    /// <summary>
    /// Extended amounts parsed from <see cref="Cshbst.bst_amt_ext"/>.
    /// </summary>
    public List<decimal> bst_amt_extValues
    {
        // A new list is built on every read, so changes made to the returned list are never
        // written back to bst_amt_ext.
        get
        {
            // A null or empty string gives an empty list rather than throwing an exception.
            if (!string.IsNullOrEmpty(this.bst_amt_ext))
            {
                // Empty pieces are dropped, while "?", whitespace-only and unparseable pieces each
                // become 0. So the list keeps one slot for every piece that is not empty. For
                // example, "12.50;?;abc;;3" gives [12.50, 0, 0, 3]. TryParse uses the invariant
                // culture, so the decimal separator is a dot on every machine.
                return this.bst_amt_ext
                    .Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0m : (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var val) ? val : 0m))
                    .ToList();
            }

            // This result is returned for a null or empty value. It has zero elements and never
            // contains a single 0.
            return new List<decimal>();
        }
    }
}
