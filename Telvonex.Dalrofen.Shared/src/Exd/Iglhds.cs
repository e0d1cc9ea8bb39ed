/*
 * Maps a row of PUB.iglhds to two decimal account numbers and two strings, and lists their quoted
 * column names in Columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglhds", "exd", Description = "Special For Riverdale And Anyone Else Who Wants To")]
    class Iglhds
    {
        public decimal acct_no { get; set; }
        public string heading { get; set; } = string.Empty;
        public string tot { get; set; } = string.Empty;
        public decimal end_acc { get; set; }

        internal static class Columns
        {
            public const string acct_no = @"""acct-no""";
            public const string heading = @"""heading""";
            /// <summary>
            /// Columns lists end-acc before tot, unlike the property order; each constant stands
            /// alone, so the order has no effect.
            /// </summary>
            public const string end_acc = @"""end-acc""";
            public const string tot = @"""tot""";
        }
    }
}
