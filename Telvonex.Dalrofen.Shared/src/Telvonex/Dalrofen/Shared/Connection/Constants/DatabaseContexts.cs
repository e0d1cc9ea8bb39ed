namespace Telvonex.Dalrofen.Shared.Connection.Constants;

/// <summary>
/// Database context constants — avoids raw magic strings throughout the codebase.
/// </summary>
public static class DatabaseContexts
{
    /// <summary>
    /// These short codes are the context strings passed to GetConnectionAsync.
    /// </summary>
    public const string Receipting = "rec";
    public const string Income = "inc";
    public const string Expenditure = "exd";
    public const string HumanResources = "hrs";
    public const string Promun = "promun";
    public const string Archive = "arc";
}
