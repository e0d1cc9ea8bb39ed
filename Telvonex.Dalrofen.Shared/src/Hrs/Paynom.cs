/*
 * Holds one row of PUB.paynom for an emp_code and a crse_code, with nom_date, nom_st_date and
 * nom_end_date, an integer dept, and major and surname text. Columns gives each property's quoted
 * column name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paynom", "hrs", Description = "Course Nominations File")]
    internal class Paynom
    {
        public int emp_code { get; set; }
        public string crse_code { get; set; } = string.Empty;
        public DateTime nom_date { get; set; } = DateTime.MinValue;
        public int dept { get; set; }
        public string major { get; set; } = string.Empty;
        public string surname { get; set; } = string.Empty;
        /// <summary>
        /// nom_st_date and nom_end_date are independent values that nothing here orders; each stays
        /// at DateTime.MinValue until assigned.
        /// </summary>
        public DateTime nom_st_date { get; set; } = DateTime.MinValue;
        public DateTime nom_end_date { get; set; } = DateTime.MinValue;

        internal static class Columns
        {
            public const string emp_code = "\"emp-code\"";
            public const string crse_code = "\"crse-code\"";
            public const string nom_date = "\"nom-date\"";
            public const string dept = "\"dept\"";
            public const string major = "\"major\"";
            public const string surname = "\"surname\"";
            public const string nom_st_date = "\"nom-st-date\"";
            public const string nom_end_date = "\"nom-end-date\"";
        }
    }
}
