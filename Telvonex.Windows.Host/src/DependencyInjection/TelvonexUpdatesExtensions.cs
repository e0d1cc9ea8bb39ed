using System.Net.Http.Headers;
using Telvonex.Windows.Host.Updates;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;

namespace Telvonex.Windows.Host.DependencyInjection;

/// <summary>
/// Registers the host's auto-update subsystem (manifest sources, check job, staging,
/// hold system, startup reader). Call once per host; the host's data directory and
/// installer naming convention are applied via the options callback.
/// </summary>
public static class TelvonexUpdatesExtensions
{
    public static IServiceCollection AddTelvonexUpdates(
        this IServiceCollection services,
        IConfiguration configuration,
        Action<TelvonexUpdatesOptions> configure)
    {
        ArgumentNullException.ThrowIfNull(configure);

        var options = new TelvonexUpdatesOptions();
        configure(options);
        // Validated after the callback runs, since the callback is what sets DataDirectory.
        ArgumentException.ThrowIfNullOrWhiteSpace(options.DataDirectory);

        var section = configuration.GetSection("UpdateCheck");
        var updatesDirectory = Path.Combine(options.DataDirectory, "updates");

        services.Configure<UpdateCheckSettings>(section);
        services.Configure<HttpUpdateManifestOptions>(section);
        services.Configure<StaticFileUpdateManifestOptions>(section);

        services.PostConfigure<UpdateCheckSettings>(s =>
        {
            s.UpdatesDirectory = updatesDirectory;
            s.InstallerFileNamePrefix = options.InstallerFileNamePrefix;
        });

        services.Configure<UpdateHoldOptions>(o => o.UpdatesDirectory = updatesDirectory);

        // Migrate any configured retired manifest URL to the current server, and enable
        // automatic application while the configured URL is a retired one.
        services.PostConfigure<HttpUpdateManifestOptions>(o =>
            o.ManifestUrl = TelvonexDistribution.MigrateManifestUrl(o.ManifestUrl));
        services.PostConfigure<UpdateCheckSettings>(s =>
        {
            // Reads the raw configured URL, not the migrated option, because migration would
            // otherwise hide that a retired URL was configured.
            if (TelvonexDistribution.IsRetired(section["ManifestUrl"]))
            {
                s.AutoApply = true;
            }
        });

        services.TryAddSingleton<IUpdateState, UpdateState>();
        services.TryAddScoped<IUpdateStagingService, UpdateStagingService>();
        services.TryAddScoped<UpdateCheckJob>();
        services.TryAddScoped<IUpdateActions, UpdateActions>();

        services.AddHostedService<UpdateResultStartupReader>();
        services.AddHostedService<UpdateHoldService>();

        if (options.ScheduleWithTimer)
        {
            services.AddHostedService<UpdateCheckTimerService>();
        }

        // A non-empty Path selects the static file source; otherwise the HTTP source is used.
        // TryAdd keeps any source registered earlier.
        if (!string.IsNullOrWhiteSpace(section["Path"]))
        {
            services.TryAddSingleton<IUpdateManifestSource, StaticFileUpdateManifestSource>();
        }
        else
        {
            services.TryAddSingleton<IUpdateManifestSource, HttpUpdateManifestSource>();
        }

        // Short-timeout HttpClient for the small manifest fetch; a shared instance would
        // impose this on the large installer download.
        services.AddHttpClient("TelvonexUpdateManifest", c =>
        {
            c.Timeout = TimeSpan.FromSeconds(30);
            c.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
        });

        // The timeout is read when each client is created, so a changed setting applies to later
        // clients. Zero or negative falls back to 20 minutes.
        services.AddHttpClient("TelvonexUpdateDownload", (IServiceProvider sp, HttpClient c) =>
        {
            var minutes = sp.GetRequiredService<IOptionsMonitor<UpdateCheckSettings>>().CurrentValue.DownloadTimeoutMinutes;
            c.Timeout = TimeSpan.FromMinutes(minutes > 0 ? minutes : 20);
        });

        return services;
    }
}
