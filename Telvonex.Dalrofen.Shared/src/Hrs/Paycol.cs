/*
 * Describes one entry in the collaborator table: a numeric level, a post id, occupation, scale and
 * grade, an employee code, surname, first names and id number, an rpt_to value, gender, race,
 * t_grade and employee type. Every field except level is a string.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// paycol. (Promun collaborator)
/// </summary>
[TableMetadata("PUB.paycol", "hrs", Description = "paycol. (Promun collaborator)")]
internal class Paycol
{
    public int level { get; set; }
    public string postid { get; set; } = string.Empty;
    public string occupation { get; set; } = string.Empty;
    public string scale { get; set; } = string.Empty;
    public string grad_nr { get; set; } = string.Empty;
    /// <summary>
    /// emp_code is a string here, while Paycht, Paycon, Paydcf and Paydpc keep emp_code as an int.
    /// Joining this table to those therefore needs a conversion on one side.
    /// </summary>
    public string emp_code { get; set; } = string.Empty;
    public string surname { get; set; } = string.Empty;
    public string first_names { get; set; } = string.Empty;
    public string id_no { get; set; } = string.Empty;
    public string rpt_to { get; set; } = string.Empty;
    public string gender { get; set; } = string.Empty;
    public string race { get; set; } = string.Empty;
    public string t_grade { get; set; } = string.Empty;
    public string etype { get; set; } = string.Empty;

    /// <summary>
    /// Each constant quotes its column name, whether hyphenated or plain, so it can go straight
    /// into SQL text.
    /// </summary>
    internal static class Columns
    {
        public const string level = "\"level\"";
        public const string postid = "\"postid\"";
        public const string occupation = "\"occupation\"";
        public const string scale = "\"scale\"";
        public const string grad_nr = "\"grad-nr\"";
        public const string emp_code = "\"emp-code\"";
        public const string surname = "\"surname\"";
        public const string first_names = "\"first-names\"";
        public const string id_no = "\"id-no\"";
        public const string rpt_to = "\"rpt-to\"";
        public const string gender = "\"gender\"";
        public const string race = "\"race\"";
        public const string t_grade = "\"t-grade\"";
        public const string etype = "\"etype\"";
    }
}
