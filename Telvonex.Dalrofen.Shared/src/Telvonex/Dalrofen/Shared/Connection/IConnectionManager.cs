using Telvonex.Dalrofen.Shared.Configuration;
using System.Data;

namespace Telvonex.Dalrofen.Shared.Connection;

/// <summary>
/// Provides connections to the correct database for a given operational domain.
/// </summary>
public interface IConnectionManager
{
    /// <summary>
    /// The caller owns the returned connection and must dispose it.
    /// </summary>
    Task<IDbConnection> GetConnectionAsync(string databaseContext);
    void UpdateConnectionString(string databaseContext, string connectionString);
}
