/*
 * Holds one PUB.farccf row: company, a decimal code of the same type as Faramf.code, an amend date
 * and reason, decimal acc_depr, cur_depr and orig_cost, and measure_id, amend_type and old_type
 * text. Columns gives each quoted column name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.farccf", "exd", Description = "Class change current file")]
    internal class Farccf
    {
        public int company { get; set; } = 0;
        public decimal code { get; set; } = 0;
        public DateTime amend_date { get; set; } = DateTime.MinValue;
        public string amend_reason { get; set; } = string.Empty;
        /// <summary>
        /// acc_depr, cur_depr and orig_cost are decimal, so they copy directly from Faramf's
        /// acc_deprec, cur_deprec and orig_cost. Note the differing names.
        /// </summary>
        public decimal acc_depr { get; set; } = 0;
        public decimal cur_depr { get; set; } = 0;
        public decimal orig_cost { get; set; } = 0;
        public string measure_id { get; set; } = string.Empty;
        /// <summary>
        /// amend_type and old_type are strings, the same type as Faramf.type. They default to
        /// string.Empty.
        /// </summary>
        public string amend_type { get; set; } = string.Empty;
        public string old_type { get; set; } = string.Empty;
        internal static class Columns
        {
            public const string company = "\"company\"";
            public const string code = "\"code\"";
            public const string amend_date = "\"amend-date\"";
            public const string amend_reason = "\"amend-reason\"";
            public const string acc_depr = "\"acc-depr\"";
            public const string cur_depr = "\"cur-depr\"";
            public const string orig_cost = "\"orig-cost\"";
            public const string measure_id = "\"measure-id\"";
            public const string amend_type = "\"amend-type\"";
            public const string old_type = "\"old-type\"";
        }
    }
}
