/*
 * Maps one row of the PUB.proparm table, a labelled parameter whose value is held as text. Columns
 * supplies the quoted SQL column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.proparm", "promun", Description = "Promun Parameters")]
internal class Proparm
{
    public string prolabel { get; set; } = string.Empty;    /*  Parameter Name                                */
    public string provalue { get; set; } = string.Empty;    /*  Value, X=Yes, no X=No, Date in yyyymmdd format */
    public bool proown { get; set; }                        /*  Client own Y=Yes, N=No.                       */
    public string descrip { get; set; } = string.Empty;     /*  Description                              */


    /// <summary>
    /// These names have no hyphens but are still quoted, so each one is matched by its exact case.
    /// </summary>
    internal static class Columns
    {
        public const string prolabel = "\"prolabel\"";
        public const string provalue = "\"provalue\"";
        public const string proown = "\"proown\"";
        public const string descrip = "\"descrip\"";
    }
}
