/*
 * Maps one row of PUB.dogdmf, keyed by the decimal acc, to settable properties. All the numeric
 * fields are decimal, with four _no fields paired with four _debit fields. The nested Columns
 * class lists the double-quoted, hyphenated column names, placing the constant for db_date after
 * b_int rather than in property order.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.dogdmf", "inc", Description = "Dog Tax Master File")]
internal class Dogdmf
{
    /// <summary>
    /// acc is the only key field and is a decimal, so equality compares decimal values; for example
    /// 1.0m and 1m are equal.
    /// </summary>
    public decimal acc { get; set; } // decimal, primary key
    public DateTime db_date { get; set; } = DateTime.MinValue; // date
    public decimal unspayed_no { get; set; } // decimal
    public decimal spayed_no { get; set; } // decimal
    public decimal neutered_no { get; set; } // decimal
    public decimal un_neutered_no { get; set; } // decimal
    /// <summary>
    /// The _debit fields are stored values, not derived from the _no fields here, so changing one
    /// never updates the other.
    /// </summary>
    public decimal spayed_debit { get; set; } // decimal
    public decimal un_spayed_debit { get; set; } // decimal
    public decimal un_neutered_debit { get; set; } // decimal
    public decimal neutered_debit { get; set; } // decimal
    public decimal bfws_year { get; set; } // decimal
    public decimal b_curr { get; set; } // decimal
    public decimal b_arr { get; set; } // decimal
    public decimal b_int { get; set; } // decimal
    public decimal receipt_amt { get; set; } // decimal
    /// <summary>
    /// receipt_no and tag_no are decimal rather than text, so a leading zero cannot be kept.
    /// </summary>
    public decimal receipt_no { get; set; } // decimal
    public DateTime receipt_date { get; set; } = DateTime.MinValue; // date
    public decimal tag_no { get; set; } // decimal
    /// <summary>
    /// pension is false on a new instance.
    /// </summary>
    public bool pension { get; set; } // logical

    public Dogdmf()
    { }

    internal static class Columns
    {
        public const string acc = "\"acc\"";
        public const string unspayed_no = "\"unspayed-no\"";
        public const string spayed_no = "\"spayed-no\"";
        public const string neutered_no = "\"neutered-no\"";
        public const string un_neutered_no = "\"un-neutered-no\"";
        public const string spayed_debit = "\"spayed-debit\"";
        public const string un_spayed_debit = "\"un-spayed-debit\"";
        public const string un_neutered_debit = "\"un-neutered-debit\"";
        public const string neutered_debit = "\"neutered-debit\"";
        public const string bfws_year = "\"bfws-year\"";
        public const string b_curr = "\"b-curr\"";
        public const string b_arr = "\"b-arr\"";
        public const string b_int = "\"b-int\"";
        public const string db_date = "\"db-date\"";
        public const string receipt_amt = "\"receipt-amt\"";
        public const string receipt_no = "\"receipt-no\"";
        public const string receipt_date = "\"receipt-date\"";
        public const string tag_no = "\"tag-no\"";
        public const string pension = "\"pension\"";
    }
}
