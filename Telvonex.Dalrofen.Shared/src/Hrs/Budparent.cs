/*
 * Models a row of PUB.budparent, pairing a text grad-nr with a text occupation; both start as
 * empty strings.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget Parent
    /// </summary>
    [Metadata.TableMetadata("PUB.budparent", "hrs", Description = "Budget Parent")]
    internal class Budparent
    {
        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: occupation</summary>
        public string occupation                 { get; set; } = string.Empty;

        /// <summary>
        /// Quoted names, so grad-nr stays one identifier.
        /// </summary>
        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string occupation = "\"occupation\"";
        }
    }
}
