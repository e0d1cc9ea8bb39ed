namespace Telvonex.Axiom.Scheduling;

/// <summary>Visual state of a scheduled job as the Jobs tab renders it.</summary>
public enum JobRunState { Idle, Running, UpNext, Succeeded, Failed, Overdue, Paused, Cancelling }

/// <summary>The schedule recipe a job uses.</summary>
public enum ScheduleKind { Manual, EveryMinutes, EveryHours, Daily, Weekly, Monthly, Custom }
