/*
 * Maps one row of PUB.deblease, keyed by company, acc and property, with a nested Columns class
 * that gives the quoted, hyphenated column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

[TableMetadata("PUB.deblease", "inc", Description = "Rental debtors lease file")]
internal class Deblease
{
    public int company { get; set; } // int, primary key
    /// <summary>
    /// acc is a decimal, not an int, and is part of the key, so key comparisons work on decimal
    /// values.
    /// </summary>
    public decimal acc { get; set; } // decimal, primary key
    public int property { get; set; } // int, primary key
    public string lease_details { get; set; } = string.Empty; // varchar size: 15
    public string lease_occupant { get; set; } = string.Empty; // varchar size: 80
    public DateTime lease_start { get; set; } = DateTime.MinValue; // date
    /// <summary>
    /// lease_start and lease_end both default to DateTime.MinValue, and nothing here requires the
    /// end to fall after the start.
    /// </summary>
    public DateTime lease_end { get; set; } = DateTime.MinValue; // date

    public Deblease() { }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string acc = "\"acc\"";
        public const string property = "\"property\"";
        public const string lease_details = "\"lease-details\"";
        public const string lease_occupant = "\"lease-occupant\"";
        public const string lease_start = "\"lease-start\"";
        public const string lease_end = "\"lease-end\"";
    }
}
