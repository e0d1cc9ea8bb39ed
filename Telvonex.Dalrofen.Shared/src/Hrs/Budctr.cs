/*
 * Models a row of PUB.budctr: an int cost centre and its text description, which starts empty
 * rather than null, with Columns giving the quoted database names.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Budget Cost Centre
    /// </summary>
    [Metadata.TableMetadata("PUB.budctr", "hrs", Description = "Budget Cost Centre")]
    internal class Budctr
    {
        /// <summary>Field: cost-centre</summary>
        public int cost_centre                   { get; set; }

        /// <summary>Field: descrip</summary>
        public string descrip                    { get; set; } = string.Empty;

        internal static class Columns
        {
            /// <summary>
            /// Quoted so the hyphen in cost-centre stays part of the name.
            /// </summary>
            public const string cost_centre = "\"cost-centre\"";
            public const string descrip = "\"descrip\"";
        }
    }
}
