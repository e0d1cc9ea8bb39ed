/*
 * Holds one row of PUB.paymva for an emp_code: descrip and reg_no text, car_val and aa_rate as
 * decimals, a purchase date, an item_code, eng_cc as text and kms as an integer, with each quoted
 * column name in Columns.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paymva", "hrs", Description = "Motor allowance file")]
    internal class Paymva
    {
        public int emp_code { get; set; }
        public string descrip { get; set; } = string.Empty;
        public string reg_no { get; set; } = string.Empty;
        public decimal car_val { get; set; }
        public decimal aa_rate { get; set; }
        /// <summary>
        /// purch_date starts at DateTime.MinValue, so a row never given a date carries that value
        /// rather than null.
        /// </summary>
        public DateTime purch_date { get; set; } = DateTime.MinValue;
        public int item_code { get; set; }
        public string eng_cc { get; set; } = string.Empty;
        public int kms { get; set; }

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string descrip = "\"descrip\"";
            public const string reg_no = "\"reg-no\"";
            public const string car_val = "\"car-val\"";
            public const string aa_rate = "\"aa-rate\"";
            public const string item_code = "\"item-code\"";
            public const string kms = "\"kms\"";
            public const string purch_date = "\"purch-date\"";
            public const string eng_cc = "\"eng-cc\"";
        }
    }
}
