using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Database entity representing a row in the inc.incparm table.
/// </summary>
[TableMetadata("PUB.incparm", "inc", Description = "Income Parameters")]
public class Incparm
{
    /// <summary>
    /// Matches MaxWidths.inclabel; values longer than 24 characters are not cut or rejected by this
    /// class.
    /// </summary>
    public string inclabel { get; set; } = string.Empty;
    public string incvalue { get; set; } = string.Empty;
    public bool incown { get; set; }
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Database column names for the incparm table.
    /// </summary>
    public static class Columns
    {
        /// <summary>
        /// Unlike the internal entities, this class and its Columns are public, so other assemblies
        /// can use these names.
        /// </summary>
        public const string inclabel = "\"inclabel\"";
        public const string incvalue = "\"incvalue\"";
        public const string incown = "\"incown\"";
        public const string descrip = "\"descrip\"";
    }

    /// <summary>
    /// Constants representing max characters for the text columns in inc.incparm.
    /// </summary>
    public static class MaxWidths
    {
        public const int inclabel = 24;
        public const int incvalue = 1024;
        public const int descrip = 1024;
    }
}
