/*
 * Models a row of PUB.budimp: seven text fields (grad-nr, mfunc, nfunction, fund, region, nproject
 * and ncosting) plus one decimal alloc. Every text field starts as an empty string and alloc
 * starts at zero. Its nfunction and fund columns share names and text type with those in
 * PUB.budnfunc and PUB.budfund.
 */
using System.ComponentModel.DataAnnotations;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    /// <summary>
    ///     Grading Nr
    /// </summary>
    [Metadata.TableMetadata("PUB.budimp", "hrs", Description = "Grading Nr")]
    internal class Budimp
    {
        /// <summary>Field: grad-nr</summary>
        public string grad_nr                    { get; set; } = string.Empty;

        /// <summary>Field: mfunc</summary>
        public string mfunc                      { get; set; } = string.Empty;

        /// <summary>Field: nfunction</summary>
        public string nfunction                  { get; set; } = string.Empty;

        /// <summary>Field: fund</summary>
        public string fund                       { get; set; } = string.Empty;

        /// <summary>Field: region</summary>
        public string region                     { get; set; } = string.Empty;

        /// <summary>Field: nproject</summary>
        public string nproject                   { get; set; } = string.Empty;

        /// <summary>Field: ncosting</summary>
        public string ncosting                   { get; set; } = string.Empty;

        /// <summary>Field: alloc</summary>
        public decimal alloc                     { get; set; }

        /// <summary>
        /// Only grad-nr holds a hyphen here, but every name is quoted the same way, so any constant
        /// can go into a query without checking whether it needs quotes.
        /// </summary>
        internal static class Columns
        {
            public const string grad_nr = "\"grad-nr\"";
            public const string mfunc = "\"mfunc\"";
            public const string nfunction = "\"nfunction\"";
            public const string fund = "\"fund\"";
            public const string region = "\"region\"";
            public const string nproject = "\"nproject\"";
            public const string ncosting = "\"ncosting\"";
            public const string alloc = "\"alloc\"";
        }
    }
}
