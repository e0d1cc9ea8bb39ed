/*
 * Holds one row of the PUB.csdadd table, described as the CSD address master, as settable
 * properties with their quoted column names kept in Columns. Unlike the creditor rows, the
 * property names are PascalCase and match the column names exactly. Each constant is therefore
 * just the property name in double quotes.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd
{
    using Telvonex.Dalrofen.Shared.Metadata;

    [TableMetadata("PUB.csdadd", "exd", Description = "CSD Address Master")]
    internal class Csdadd
    {
        /// <summary>
        /// SupplierNumber is a string, so leading zeros and non-digit characters survive as given.
        /// </summary>
        public string SupplierNumber { get; set; } = string.Empty;
        public string AddressTypeCode { get; set; } = string.Empty;
        public string AddressTypeName { get; set; } = string.Empty;
        /// <summary>
        /// IsPreferred and the four Is...Address flags are independent booleans; nothing here stops
        /// several of them being true, or all of them false, at once.
        /// </summary>
        public bool IsPreferred { get; set; }
        public string AddressLine1 { get; set; } = string.Empty;
        public string AddressLine2 { get; set; } = string.Empty;
        /// <summary>
        /// Each place level has a Code and Name pair held separately, and the class does not look
        /// one up from the other.
        /// </summary>
        public string CountryCode { get; set; } = string.Empty;
        public string CountryName { get; set; } = string.Empty;
        public string ProvinceCode { get; set; } = string.Empty;
        public string ProvinceName { get; set; } = string.Empty;
        public string DistrictCode { get; set; } = string.Empty;
        public string DistrictName { get; set; } = string.Empty;
        public string MunicipalityCode { get; set; } = string.Empty;
        public string MunicipalityName { get; set; } = string.Empty;
        public string CityCode { get; set; } = string.Empty;
        public string CityName { get; set; } = string.Empty;
        public string SuburbCode { get; set; } = string.Empty;
        public string SuburbName { get; set; } = string.Empty;
        /// <summary>
        /// WardCode has no matching WardName property.
        /// </summary>
        public string WardCode { get; set; } = string.Empty;
        /// <summary>
        /// PostalCode is a string, so leading zeros are kept.
        /// </summary>
        public string PostalCode { get; set; } = string.Empty;
        public bool IsPostalAddress { get; set; }
        public bool IsDeliveryAddress { get; set; }
        public bool IsPhysicalAddress { get; set; }
        public bool IsPaymentAddress { get; set; }
        /// <summary>
        /// EditDate defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime EditDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// The order here differs from the properties, for instance IsPreferred is listed second;
        /// each constant pairs with its property by name.
        /// </summary>
        internal static class Columns
        {
            public const string SupplierNumber = "\"SupplierNumber\"";
            public const string IsPreferred = "\"IsPreferred\"";
            public const string AddressTypeCode = "\"AddressTypeCode\"";
            public const string AddressTypeName = "\"AddressTypeName\"";
            public const string AddressLine1 = "\"AddressLine1\"";
            public const string AddressLine2 = "\"AddressLine2\"";
            public const string CountryCode = "\"CountryCode\"";
            public const string CountryName = "\"CountryName\"";
            public const string ProvinceCode = "\"ProvinceCode\"";
            public const string ProvinceName = "\"ProvinceName\"";
            public const string DistrictCode = "\"DistrictCode\"";
            public const string DistrictName = "\"DistrictName\"";
            public const string MunicipalityCode = "\"MunicipalityCode\"";
            public const string MunicipalityName = "\"MunicipalityName\"";
            public const string CityCode = "\"CityCode\"";
            public const string CityName = "\"CityName\"";
            public const string SuburbCode = "\"SuburbCode\"";
            public const string SuburbName = "\"SuburbName\"";
            public const string WardCode = "\"WardCode\"";
            public const string PostalCode = "\"PostalCode\"";
            public const string IsPostalAddress = "\"IsPostalAddress\"";
            public const string IsDeliveryAddress = "\"IsDeliveryAddress\"";
            public const string IsPhysicalAddress = "\"IsPhysicalAddress\"";
            public const string IsPaymentAddress = "\"IsPaymentAddress\"";
            public const string EditDate = "\"EditDate\"";
        }
    }
}
