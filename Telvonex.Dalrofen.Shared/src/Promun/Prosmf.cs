using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

/// <summary>
/// Maps PUB.prosmf, which links a service function to the program that serves it and its parameter
/// set.
/// </summary>
[TableMetadata("PUB.prosmf", "promun", Description = "Service Master file")]
internal class Prosmf
{
    public string srv_function { get; set; } = string.Empty;    /*  srv_function  */
    public string srv_prog { get; set; } = string.Empty;    /*  Name of program that services the request.  */
    public string parm { get; set; } = string.Empty;        /*  Program parameter set.   */
    public string parm_desc { get; set; } = string.Empty;   /*  Description of what the call does .  */
    /// <summary>
    /// Holds user codes separated by commas; callers split the string themselves.
    /// </summary>
    public string user_links { get; set; } = string.Empty;  /*  seperate by commas the user_code to be Informed of errors  */
    public string srv_desc { get; set; } = string.Empty;    /*  Service Description  */


    /// <summary>
    /// Every column here except parm contains a hyphen, so all are quoted.
    /// </summary>
    internal static class Columns
    {
        public const string srv_function = "\"srv-function\"";
        public const string srv_prog = "\"srv-prog\"";
        public const string parm = "\"parm\"";
        public const string parm_desc = "\"parm-desc\"";
        public const string user_links = "\"user-links\"";
        public const string srv_desc = "\"srv-desc\"";
    }
}
