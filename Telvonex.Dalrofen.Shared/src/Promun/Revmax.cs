/*
 * Maps one stored response from the PUB.revmax table. The row holds a code and message, a
 * signature, invoice number, currency and amounts, a MAC address and response text, cashier and
 * mcno numbers, three timestamps, recno, and a second currency amount, code and exchange rate.
 * Columns gives the quoted SQL names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.revmax", "promun", Description = "Store Revmax Responses")]
internal class Revmax
{
    /// <summary>
    /// Stored as an integer and carried through as the stored value.
    /// </summary>
    public int Code { get; set; }
    public string Msg { get; set; } = string.Empty;
    public string Signature { get; set; } = string.Empty;
    public string InvoiceNumber { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
    public decimal InvoiceAmount { get; set; }
    public decimal InvoiceTaxAmount { get; set; }
    public string MacAddress { get; set; } = string.Empty;
    public string ResponseMessage { get; set; } = string.Empty;
    public int Cashier { get; set; }
    public int mcno { get; set; }
    /// <summary>
    /// InvoiceDate, ResponseDateTime and InvoiceDateTime each default to DateTime.MinValue until
    /// assigned.
    /// </summary>
    public DateTime InvoiceDate { get; set; } = DateTime.MinValue;
    public DateTime ResponseDateTime { get; set; } = DateTime.MinValue;
    public DateTime InvoiceDateTime { get; set; } = DateTime.MinValue;
    public string recno { get; set; } = string.Empty;
    /// <summary>
    /// Money values use decimal so amounts keep exact base-ten digits.
    /// </summary>
    public decimal curr_amount { get; set; }
    public string curr_code { get; set; } = string.Empty;
    public decimal xchg_rate { get; set; }


    /// <summary>
    /// These names mix capitals and underscores instead of hyphens, and quoting keeps case such as
    /// InvoiceAmount, which an unquoted SQL identifier would fold.
    /// </summary>
    internal static class Columns
    {
        public const string Code = "\"Code\"";
        public const string Msg = "\"Msg\"";
        public const string Signature = "\"Signature\"";
        public const string InvoiceNumber = "\"InvoiceNumber\"";
        public const string Currency = "\"Currency\"";
        public const string InvoiceAmount = "\"InvoiceAmount\"";
        public const string InvoiceTaxAmount = "\"InvoiceTaxAmount\"";
        public const string MacAddress = "\"MacAddress\"";
        public const string ResponseMessage = "\"ResponseMessage\"";
        public const string Cashier = "\"Cashier\"";
        public const string mcno = "\"mcno\"";
        public const string InvoiceDate = "\"InvoiceDate\"";
        public const string ResponseDateTime = "\"ResponseDateTime\"";
        public const string InvoiceDateTime = "\"InvoiceDateTime\"";
        public const string recno = "\"recno\"";
        public const string curr_amount = "\"curr_amount\"";
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
    }
}
