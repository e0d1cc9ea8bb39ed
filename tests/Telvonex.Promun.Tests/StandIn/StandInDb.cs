using System.Data.Odbc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.DI;
using Telvonex.Dalrofen.Contracts.Configuration;

namespace Telvonex.Promun.Tests.StandIn;

/// <summary>The PostgreSQL stand-in that stubs/standin.sh starts (see stubs/README.md), for tests.</summary>
public static class StandInDb
{
    public static readonly string[] Databases = ["rec", "inc", "promun", "exd", "hrs", "arc"];

    static readonly string Port = Environment.GetEnvironmentVariable("PROMUN_PROXY_PORT") ?? "55433";

    public static string ConnectionString(string db) =>
        $"Driver={{PostgreSQL Unicode}};Server=127.0.0.1;Port={Port};Database={db};Uid=promun;Pwd=promun;BoolsAsChar=0;SSLmode=disable";

    /// <summary>Points every Promun:ConnectionStrings entry of <paramref name="config"/> at the stand-in.</summary>
    public static PromunConfiguration Apply(PromunConfiguration config)
    {
        foreach (var db in Databases) config.ConnectionStrings[db] = ConnectionString(db);
        return config;
    }

    public static PromunConfiguration Configuration() => Apply(new PromunConfiguration());

    /// <summary>An open connection for a test's own rows (parameterised SQL with ?).</summary>
    public static OdbcConnection Open(string db)
    {
        var connection = new OdbcConnection(ConnectionString(db));
        connection.Open();
        return connection;
    }

    /// <summary>One scope of the SDK's services as the program registers them (modules found by discovery), on the stand-in.</summary>
    public static IServiceProvider Services() =>
        new ServiceCollection().AddLogging()
            .AddPromunSdkWithAutoDiscovery(c => Apply(c), new ConfigurationBuilder().Build())
            .BuildServiceProvider().CreateScope().ServiceProvider;
}
