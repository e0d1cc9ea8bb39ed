/*
 * Holds one row of the PUB.munupdcmf table. Each row has an acc value, an action, an aud_field,
 * before and after strings, the audit date and time, and a company number. Columns gives the
 * quoted database name for each.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Updated Consumer Master File
/// </summary>
[TableMetadata("PUB.munupdcmf", "inc", Description = @"Updated Consumer Master File")]
internal class Munupdcmf
{

    public decimal acc { get; set; } = 0m;

    public string action { get; set; } = string.Empty;

    public string after { get; set; } = string.Empty;

    /// <summary>
    /// The audit moment is split in two: aud_date is a DateTime defaulting to MinValue, while
    /// aud_time is kept as a string.
    /// </summary>
    public System.DateTime aud_date { get; set; } = System.DateTime.MinValue;

    public string aud_field { get; set; } = string.Empty;

    public string aud_time { get; set; } = string.Empty;

    /// <summary>
    /// before and after are both plain strings, whatever the type of the field named in aud_field.
    /// </summary>
    public string before { get; set; } = string.Empty;

    public int company { get; set; } = 0;

    internal static class Columns
    {
        public const string acc = "\"acc\"";

        public const string action = "\"action\"";

        public const string after = "\"after\"";

        public const string aud_date = "\"aud-date\"";

        public const string aud_field = "\"aud-field\"";

        public const string aud_time = "\"aud-time\"";

        public const string before = "\"before\"";

        public const string company = "\"company\"";
    }
}
