/*
 * Maps one row of the PUB.cemmmf table, tagged with the "inc" group, to a plain object holding
 * text, date and integer fields. The nested Columns class gives the stored column name for each
 * property.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Cemetry Master
/// </summary>
[TableMetadata("PUB.cemmmf", "inc", Description = "Cemetry Master")]
internal class Cemmmf
{
    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string pcode { get; set; } = string.Empty;

    public string name { get; set; } = string.Empty;

    /// <summary>
    /// An unset date holds DateTime.MinValue instead of null, so an empty open_date or close_date
    /// compares equal to MinValue.
    /// </summary>
    public System.DateTime open_date { get; set; } = System.DateTime.MinValue;

    public System.DateTime close_date { get; set; } = System.DateTime.MinValue;

    public string cstatus { get; set; } = string.Empty;

    public int dept { get; set; }

    public string comments { get; set; } = string.Empty;

    public int code { get; set; }

    public int total { get; set; }

    internal static class Columns
    {
        public const string addr1 = """addr1""";
        public const string addr2 = """addr2""";
        public const string addr3 = """addr3""";
        public const string pcode = """pcode""";
        public const string name = """name""";
        /// <summary>
        /// Stored column names use hyphens where the properties use underscores, so open_date is
        /// stored as "open-date". The triple-quoted raw literals give the bare text with no quote
        /// characters.
        /// </summary>
        public const string open_date = """open-date""";
        public const string close_date = """close-date""";
        public const string cstatus = """cstatus""";
        public const string dept = """dept""";
        public const string comments = """comments""";
        public const string code = """code""";
        public const string total = """total""";
    }
}
