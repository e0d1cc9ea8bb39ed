namespace Telvonex.Windows.Host.Abstractions;

/// <summary>
/// Tells whether the job host runs inside the current process.
/// </summary>
public interface IInProcessJobHostProbe
{
    /// <summary>
    /// <c>true</c> when the job host runs in the current process.
    /// </summary>
    bool IsInProcess { get; }
}
