/*
 * Holds one row of PUB.paypos with three text columns, grad_nr, occupation and scale, each
 * defaulting to string.Empty, and a Columns class with their double-quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.paypos", "hrs", Description = "Position File (interchangeable positions of a post)")]
    internal class Paypos
    {
        public string grad_nr { get; set; } = string.Empty;
        public string occupation { get; set; } = string.Empty;
        public string scale { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string occupation = "\"occupation\"";
            public const string scale = "\"scale\"";
        }
    }
}
