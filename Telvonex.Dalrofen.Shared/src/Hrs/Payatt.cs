using System;
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

/// <summary>
/// Holds one course attendance for an employee on a date.
/// </summary>
[TableMetadata("PUB.payatt", "hrs", Description = "Course Attendance File")]
internal class Payatt
{
    /// <summary>
    /// Emp code employee code
    /// Payatt/emp_code/emp-code
    /// </summary>
    public int emp_code { get; set; }

    /// <summary>
    /// Surname surname
    /// Payatt/surname/surname
    /// </summary>
    public string surname { get; set; } = string.Empty;

    /// <summary>
    /// Major majorGrade
    /// Payatt/majorGrade/major
    /// </summary>
    public string major { get; set; } = string.Empty;

    /// <summary>
    /// Dept dept
    /// Payatt/dept/dept
    /// </summary>
    public int dept { get; set; }

    /// <summary>
    /// Att date attendanceDate
    /// Payatt/attDate/att-date
    /// </summary>
    public DateTime att_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Att crse_trainer att-course-trainer
    /// Payatt/attCrseTrainer/att-crse-trainer
    /// </summary>
    public int att_crse_trainer { get; set; }

    /// <summary>
    /// Crse code courseCode
    /// Payatt/courseCode/crse-code
    /// </summary>
    public string crse_code { get; set; } = string.Empty;

    /// <summary>
    /// Att attend comments
    /// Payatt/attendeeComments/att-attend-comments
    /// </summary>
    public string att_attend_comments { get; set; } = string.Empty;

    /// <summary>
    /// Att head comments
    /// Payatt/headComments/att-head-comments
    /// </summary>
    public string att_head_comments { get; set; } = string.Empty;

    /// <summary>
    /// Att trainer comments
    /// Payatt/trainerComments/att-trainer-comments
    /// </summary>
    public string att_trainer_comments { get; set; } = string.Empty;

    /// <summary>
    /// Pivotal pivotal
    /// Payatt/pivotal/pivotal
    /// </summary>
    public bool pivotal { get; set; }
    /// <summary>
    /// Quoted names for the hyphenated columns.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Emp-code is an int.
        /// </summary>
        public const string emp_code = "\"emp-code\"";
        /// <summary>
        /// The surname is stored here as well.
        /// </summary>
        public const string surname = "\"surname\"";
        /// <summary>
        /// Major is a string.
        /// </summary>
        public const string major = "\"major\"";
        /// <summary>
        /// Dept is an int.
        /// </summary>
        public const string dept = "\"dept\"";
        /// <summary>
        /// An unset att-date stays DateTime.MinValue.
        /// </summary>
        public const string att_date = "\"att-date\"";
        /// <summary>
        /// Att-crse-trainer is an int.
        /// </summary>
        public const string att_crse_trainer = "\"att-crse-trainer\"";
        /// <summary>
        /// The course code is a string.
        /// </summary>
        public const string crse_code = "\"crse-code\"";
        /// <summary>
        /// Attendee, head and trainer comments are each stored in their own column.
        /// </summary>
        public const string att_attend_comments = "\"att-attend-comments\"";
        /// <summary>
        /// Head comments.
        /// </summary>
        public const string att_head_comments = "\"att-head-comments\"";
        /// <summary>
        /// Trainer comments.
        /// </summary>
        public const string att_trainer_comments = "\"att-trainer-comments\"";
        /// <summary>
        /// Pivotal is a bool.
        /// </summary>
        public const string pivotal = "\"pivotal\"";
    }
}
