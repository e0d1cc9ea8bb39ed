/*
 * Raised by MaintenanceWindowGate.ThrowIfOpen when an active window covers the requested database.
 * It carries the database name and the window so callers can inspect them, and its message embeds
 * Window.Describe().
 */
namespace Telvonex.Dalrofen.Shared.Connection;

public sealed class MaintenanceWindowOpenException : Exception
{
    public MaintenanceWindowOpenException(string databaseName, MaintenanceWindow window)
        : base($"'{databaseName}' is unavailable — {window.Describe()}. " +
               "This is a planned window opened with promun-dba maintenance start; retry after it closes.")
    {
        DatabaseName = databaseName;
        Window = window;
    }

    public string DatabaseName { get; }

    public MaintenanceWindow Window { get; }
}
