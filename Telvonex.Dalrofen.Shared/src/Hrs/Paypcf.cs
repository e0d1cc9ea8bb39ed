using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    /// post_cat shares its column name with Payphist.post_cat.
    /// </summary>
    [TableMetadata("PUB.paypcf", "hrs", Description = "Post Category File")]
    internal class Paypcf
    {
        public string post_cat { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string post_cat = "\"post-cat\"";
            public const string description = "\"description\"";
        }
    }
}
