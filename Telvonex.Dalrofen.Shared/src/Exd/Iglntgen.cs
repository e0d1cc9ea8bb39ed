/*
 * Maps a row of PUB.iglntgen that names a table and a key field, with a description and five
 * string keys. Every string defaults to string.Empty, and Columns holds the quoted names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    [TableMetadata("PUB.iglntgen", "exd", Description = "General Table to NT Reporting")]
    class Iglntgen
    {
        public string table_name { get; set; } = string.Empty;
        public string key_field { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// The five keys are separate fields with separate columns, key-1 to key-5; any that are
        /// unset stay string.Empty.
        /// </summary>
        public string key_1 { get; set; } = string.Empty;
        public string key_2 { get; set; } = string.Empty;
        public string key_3 { get; set; } = string.Empty;
        public string key_4 { get; set; } = string.Empty;
        public string key_5 { get; set; } = string.Empty;

        internal static class Columns
        {
            public const string table_name = @"""table-name""";
            public const string key_field = @"""key-field""";
            public const string description = @"""description""";
            public const string key_1 = @"""key-1""";
            public const string key_2 = @"""key-2""";
            public const string key_3 = @"""key-3""";
            public const string key_4 = @"""key-4""";
            public const string key_5 = @"""key-5""";
        }
    }
}
