/*
 * Wraps one Dapper result row and converts its columns into plain .NET values, so callers never
 * handle DBNull or provider-specific types themselves. Every typed reader goes through Raw to find
 * the column, then applies its own conversion.
 */
using System.Globalization;

namespace Telvonex.Dalrofen.Shared.Connection;

/// <summary>
/// Reads typed values out of a Dapper <c>dynamic</c> row by column alias (case-insensitive).
/// Missing or NULL columns read as the type's empty value.
/// </summary>
public sealed class RowReader
{
    private readonly IDictionary<string, object> _row;

    public RowReader(object row)
    {
        _row = row as IDictionary<string, object>
            ?? throw new ArgumentException("Expected a Dapper row (IDictionary<string, object>).", nameof(row));
    }

    /// <summary>
    /// Tries the exact key first, then scans all columns ignoring case, so "Batch-No" finds
    /// "batch-no". A column that is absent reads the same as a NULL one.
    /// </summary>
    private object? Raw(string name)
    {
        if (!_row.TryGetValue(name, out var value))
        {
            foreach (var kv in _row)
            {
                if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    value = kv.Value;
                    break;
                }
            }
        }
        return value is DBNull ? null : value;
    }

    /// <summary>
    /// True only when the column exists and is not NULL; an empty string still counts as present.
    /// </summary>
    public bool Has(string name) => Raw(name) is not null;

    public string Str(string name) => StrOrNull(name) ?? string.Empty;

    public string? StrOrNull(string name) => Raw(name) switch
    {
        null => null,
        string s => s,
        var v => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    public int Int(string name) => Raw(name) is { } v ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : 0;

    public decimal Dec(string name) => Raw(name) is { } v ? Convert.ToDecimal(v, CultureInfo.InvariantCulture) : 0m;

    /// <summary>OpenEdge logicals arrive as bool, 0/1 or "yes"/"no" depending on the driver.</summary>
    public bool Bool(string name) => Raw(name) switch
    {
        null => false,
        bool b => b,
        string s => s.Trim().ToLowerInvariant() is "1" or "yes" or "true" or "y",
        var v => Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0m
    };

    public DateTime Date(string name) => NullableDate(name) ?? default;

    /// <summary>
    /// An unparseable string yields null rather than throwing, while other non-date types go
    /// through Convert.ToDateTime.
    /// </summary>
    public DateTime? NullableDate(string name) => Raw(name) switch
    {
        null => null,
        DateTime d => d,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        DateTimeOffset d => d.DateTime,
        string s => DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null,
        var v => Convert.ToDateTime(v, CultureInfo.InvariantCulture)
    };
}
