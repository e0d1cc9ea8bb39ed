/*
 * Maps a PUB.Stock row to six properties: five text fields and Dte, a date that defaults to
 * DateTime.MinValue.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// The table name keeps its capital letter, and each column is spelled exactly like its property,
/// so no hyphen mapping applies.
/// </summary>
[TableMetadata("PUB.Stock", "promun", Description = "Stock")]
internal class Stock
{
    public string Nw { get; set; } = string.Empty;

    public string Room { get; set; } = string.Empty;

    public string Exist { get; set; } = string.Empty;

    public string Nmber { get; set; } = string.Empty;

    public string Strng { get; set; } = string.Empty;

    public System.DateTime Dte { get; set; } = System.DateTime.MinValue;

    internal static class Columns
    {
        public const string Nw = """Nw""";
        public const string Room = """Room""";
        public const string Exist = """Exist""";
        public const string Nmber = """Nmber""";
        public const string Strng = """Strng""";
        public const string Dte = """Dte""";
    }
}
