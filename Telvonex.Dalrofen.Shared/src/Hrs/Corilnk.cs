/*
 * Maps PUB.corilnk rows, each a pair of integers, a document number and an image code, that
 * together make up the whole marked key.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.corilnk", "hrs", Description = "Document Image Link")]
internal class Corilnk
{
    public int doc_no { get; set; }
    public int imgcode { get; set; }

    internal static class Columns
    {
        // Primary Keys
        public const string doc_no = "\"doc-no\"";
        public const string imgcode = "\"imgcode\"";
    }
}
