/*
 * Holds one customer bank-detail row from PUB.mhcbnk. The row has a decimal acc of the same type
 * as in Hlmstaud and Mhapf, plus bank, account, amount, scheme and payment-day fields, and Columns
 * gives each field's quoted name.
 */
using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Housing Customer Bank Details. (Consumer Bank Details For ACB)
/// </summary>
[TableMetadata("PUB.mhcbnk", "inc", Description = "Housing Customer Bank Details. (Consumer Bank Details For ACB)")]
internal class Mhcbnk
{
    public decimal acc { get; set; }
    public string name { get; set; } = string.Empty;
    public int bank { get; set; }
    public string fudge { get; set; } = string.Empty;
    public string cdv { get; set; } = string.Empty;
    /// <summary>
    /// bank_acc is a decimal here, so leading zeros of an account number are not kept in this
    /// property, while Mhapf holds its bank_acc as text.
    /// </summary>
    public decimal bank_acc { get; set; }
    public int acc_type { get; set; }
    public string sub_acc { get; set; } = string.Empty;
    /// <summary>
    /// amt and max_pay are both decimal and default to 0; this class does not compare amt with
    /// max_pay.
    /// </summary>
    public decimal amt { get; set; }
    public decimal max_pay { get; set; }
    public int company { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public int scheme { get; set; }
    public int pay_no { get; set; }
    /// <summary>
    /// action_day and pay_no are ints defaulting to 0, and eff_date above starts at
    /// DateTime.MinValue; none of them is range-checked here.
    /// </summary>
    public int action_day { get; set; }

    internal static class Columns
    {
        public const string acc = @"""acc""";
        public const string name = @"""name""";
        public const string bank = @"""bank""";
        public const string fudge = @"""fudge""";
        public const string cdv = @"""cdv""";
        public const string bank_acc = @"""bank-acc""";
        public const string acc_type = @"""acc-type""";
        public const string sub_acc = @"""sub-acc""";
        public const string amt = @"""amt""";
        public const string max_pay = @"""max-pay""";
        public const string company = @"""company""";
        public const string eff_date = @"""eff-date""";
        public const string scheme = @"""scheme""";
        public const string pay_no = @"""pay-no""";
        public const string action_day = @"""action-day""";
    }
}
