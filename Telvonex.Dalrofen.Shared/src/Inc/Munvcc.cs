using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Validation File For mun235 task component index l
/// </summary>
[TableMetadata("PUB.munvcc", "inc", Description = @"Validation File For mun235 task component index l")]
internal class Munvcc
{

    /// <summary>
    /// A pair of type and number values, where type is text and number is an integer.
    /// </summary>
    public string type { get; set; } = string.Empty;

    public int number { get; set; } = 0;

    internal static class Columns
    {
        public const string type = "\"type\"";

        public const string number = "\"number\"";
    }
}
