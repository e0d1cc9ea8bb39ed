/*
 * Maps the PUB.splctl spool control row, which holds run and active flags, stop and status text, a
 * directory, FTP upload settings and a company number. Columns gives the quoted SQL names of the
 * columns.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.splctl", "promun", Description = "Spool Control File")]
internal class Splctl
{
    public bool run_spool { get; set; }    /*  Must Run Spool  */
    /// <summary>
    /// Stored as text, unlike the bool run_spool and active flags next to it.
    /// </summary>
    public string stopspool { get; set; } = string.Empty;  /*  Stop Spool  */
    public bool active { get; set; }        /*  Is Running  */
    public string spoolstatus { get; set; } = string.Empty;/*  Print Status  */
    public string directory { get; set; } = string.Empty;  /*  Directory  */
    /// <summary>
    /// When ftp is true, the four ftp fields below hold the upload settings. This class itself does
    /// not check them.
    /// </summary>
    public bool ftp { get; set; }           /*  Upload By FTP */
    public string ftpusername { get; set; } = string.Empty;/*  FTP User Name  */
    public string ftppassword { get; set; } = string.Empty;/*  Fpt Password  */
    public string ftpdirectory { get; set; } = string.Empty;/* Ftp Directory  */
    public string ftpserver { get; set; } = string.Empty;  /*  Ftp Server  */
    /// <summary>
    /// Company number, as on the Proserver and Prosup rows.
    /// </summary>
    public int company { get; set; }


    internal static class Columns
    {
        public const string run_spool = "\"run-spool\"";
        public const string stopspool = "\"stopspool\"";
        public const string active = "\"active\"";
        public const string spoolstatus = "\"spoolstatus\"";
        public const string directory = "\"directory\"";
        public const string ftp = "\"ftp\"";
        public const string ftpusername = "\"ftpusername\"";
        public const string ftppassword = "\"ftppassword\"";
        public const string ftpdirectory = "\"ftpdirectory\"";
        public const string ftpserver = "\"ftpserver\"";
        public const string company = "\"company\"";
    }
}
