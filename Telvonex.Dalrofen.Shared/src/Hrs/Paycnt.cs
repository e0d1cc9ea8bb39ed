/*
 * Stores one contact record: a numeric type, a three-line address with postal code, telephone,
 * cell and fax numbers, surname, first names, initials and email. Every string starts empty rather
 * than null.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paycnt. (Holds parliament contact details)
/// </summary>
[TableMetadata("PUB.paycnt", "hrs", Description = "paycnt. (Holds parliament contact details)")]
internal class Paycnt
{
    public int type { get; set; }
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    /// <summary>
    /// Telephone is the only capitalised member here. Its column constant keeps the capital inside
    /// the double quotes, where SQL treats identifier case as significant.
    /// </summary>
    public string Telephone { get; set; } = string.Empty;
    public string cell { get; set; } = string.Empty;
    public string fax { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public string first_names { get; set; } = string.Empty;
    public string inits { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string type = "\"type\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string Telephone = "\"Telephone\"";
        public const string cell = "\"cell\"";
        public const string fax = "\"fax\"";
        public const string surname = "\"surname\"";
        /// <summary>
        /// first_names maps to the hyphenated first-names column, which is why this constant must
        /// stay quoted.
        /// </summary>
        public const string first_names = "\"first-names\"";
        public const string inits = "\"inits\"";
        public const string email = "\"email\"";
    }
}
