/*
 * Decides from the cached maintenance marker whether an active window blocks a given database.
 */
namespace Telvonex.Dalrofen.Shared.Connection;

public static class MaintenanceWindowGate
{
    /// <summary>
    /// Ignores the Databases scope, so it is true for any active window.
    /// </summary>
    public static bool IsOpen => MaintenanceMarker.Current() != null;

    public static void ThrowIfOpen(string databaseName)
    {
        var window = MaintenanceMarker.Current();
        if (window == null)
        {
            return;
        }

        var scoped = window.Databases;
        // A null or empty Databases list means the window covers every database; otherwise only
        // the listed names match, ignoring case.
        if (scoped is { Count: > 0 } &&
            !scoped.Contains(databaseName, StringComparer.OrdinalIgnoreCase))
        {
            return;
        }

        throw new MaintenanceWindowOpenException(databaseName, window);
    }
}
