/*
 * Starts the gRPC service together with its admin web site or, when the first argument is
 * --bootstrap-cert or --rotate-cert, runs only the certificate step and exits with 0 or 1. The
 * normal path layers configuration (host defaults, an external JSON file outside Development, then
 * the secure store) and registers Serilog, Kestrel, the SDK connection strings, gRPC with its
 * interceptor chain, health checks, telemetry and the Windows service host. It then builds the
 * app. The app adds two request filters, maps the gRPC services, the Razor admin pages and the
 * /admin/api endpoints for restart, certificates and ports, and runs until shutdown. Startup
 * failures are logged, written to the Windows Event Log and returned as exit code 1, but under
 * tests they are rethrown.
 */
using Microsoft.Extensions.FileProviders;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;
using Telvonex.Axiom;
using Telvonex.Dalrofen.DI;
using Telvonex.Dalrofen.GrpcService.Services;
using Telvonex.Dalrofen.GrpcService.Services.Interceptors;
using Telvonex.Dalrofen.GrpcService.Services.Callers;
using Telvonex.Dalrofen.GrpcService.HealthChecks;
using Telvonex.Dalrofen.GrpcService.Infrastructure;
using Telvonex.Dalrofen.Shared.FeatureFlags;
using Telvonex.Dalrofen.GrpcService.Certificates;
using Telvonex.Dalrofen.SecureConfig;
using Serilog;
using Serilog.Events;
// Alias so that `EventLog` below refers to System.Diagnostics.EventLog.
using EventLog = System.Diagnostics.EventLog;

/// <summary>
/// Holds only the entry point; its type is also used as the category for the endpoint loggers and
/// to read the assembly version.
/// </summary>
public class Program
{
    /// <summary>
    /// Returns the process exit code: 0 after a certificate step or after the host stops normally,
    /// 1 when either of those fails.
    /// </summary>
    static int Main(string[] args)
    {
        // Admin/maintenance CLI flags. Run BEFORE building the host so they work
        // even when the service can't start normally (e.g. cert missing).
        //
        //   --bootstrap-cert  → ensure cert exists (create if missing/stale, keep
        //                       if valid), grant ACL, install public cert to
        //                       LocalMachine\Root. Exits.
        //   --rotate-cert     → always wipe + regenerate, re-grant ACL, re-install.
        //                       Exits.
        //
        // Both modes return ExitCode 0 on success, 1 on failure, so the installer
        // can `Process.Start(...).WaitForExit()` and check the code.
        if (args.Length > 0 &&
            (string.Equals(args[0], "--bootstrap-cert", StringComparison.OrdinalIgnoreCase) ||
             string.Equals(args[0], "--rotate-cert", StringComparison.OrdinalIgnoreCase)))
        {
            // Only args[0] is inspected and any further arguments are ignored; rotate forces
            // regeneration, while bootstrap keeps a still-valid certificate.
            var rotate = string.Equals(args[0], "--rotate-cert", StringComparison.OrdinalIgnoreCase);
            var verb = rotate ? "--rotate-cert" : "--bootstrap-cert";
            try
            {
                Console.WriteLine($"telvonex-promun-grpc {verb}: ensuring HTTPS certificate exists...");
                // The PFX path printed depends on elevation: the machine-wide path when elevated,
                // otherwise the per-user path.
                Console.WriteLine($"  Elevated:  {CertificateManager.IsElevated()}");
                Console.WriteLine($"  PFX path:  {(CertificateManager.IsElevated() ? CertificateManager.GetCertificatePath() : CertificateManager.GetUserCertificatePath())}");
                // No logger is passed because the host and its logging have not been built in this
                // mode, so progress is reported only through these console lines.
                var info = CertificateManager.EnsureCertificate(force: rotate, logger: null);
                Console.WriteLine(info.IsNew
                    ? $"  Generated NEW certificate: thumbprint={info.Thumbprint}, expiry={info.Expiry:u}"
                    : $"  Existing valid certificate retained: thumbprint={info.Thumbprint}, expiry={info.Expiry:u}");
                Console.WriteLine($"  ACL applied:           {info.AclApplied}");
                Console.WriteLine($"  Installed to Root:     {info.TrustedRootInstalled}");
                // The warning line appears only when EnsureCertificate returned a non-empty
                // warning; a success with a warning still exits with 0.
                if (!string.IsNullOrEmpty(info.Warning)) Console.WriteLine($"  WARNING: {info.Warning}");
                Console.WriteLine($"telvonex-promun-grpc {verb}: done.");
                // Returns before WebApplication.CreateBuilder is reached, so a broken
                // configuration or a missing certificate cannot block this mode.
                return 0;
            }
            catch (Exception ex)
            {
                // Any exception from the certificate step ends up here, is written to stderr with
                // its type, message and stack trace, and yields exit code 1 for the calling
                // installer.
                Console.Error.WriteLine($"telvonex-promun-grpc {verb} FAILED: {ex.GetType().Name}: {ex.Message}");
                Console.Error.WriteLine(ex.StackTrace);
                return 1;
            }
        }

        // Pinning the content root to the binary's folder makes appsettings files and content
        // resolve next to the executable whatever the working directory of the launching process
        // is.
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory
        });
        // The admin site's wwwroot and Axiom's _content/ assets, served from the build output in any environment
        // (a published app carries them in its own wwwroot and has no manifest, so this is then a no-op).
        builder.WebHost.UseStaticWebAssets();

        // Configure Serilog
        builder.Host.UseSerilog((ctx, config) =>
        {
            // Development → data/service/logs/ next to the binary.
            // Production  → %ProgramData%\Telvonex Solutions\Promun\logs\ (where the
            //               installer + appsettings.Production.json live).
            string logPath;
            // Development writes logs beside the binary; every other environment writes under the
            // common application data folder, which is shared across users.
            if (ctx.HostingEnvironment.IsDevelopment())
            {
                // With daily rolling, Serilog puts a date stamp between "service-" and ".log", so
                // each day gets its own file and at most 30 are kept.
                logPath = Path.Combine(AppContext.BaseDirectory, "data", "service", "logs", "service-.log");
            }
            else
            {
                var programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                logPath = Path.Combine(programData, "Telvonex Solutions", "Promun", "logs", "service-.log");
            }

            // Strip ASP.NET Core framework-internal request-lifecycle chatter
            // (endpoint routing and hosting diagnostics) from the console sink.
            // The filters live inside the console sub-logger, so the file and
            // event-log sinks still receive these events.
            config.ReadFrom.Configuration(ctx.Configuration)
                .Enrich.FromLogContext()
                .Enrich.WithMachineName()
                .Enrich.WithThreadId()
                .WriteTo.Logger(lc => lc
                    .Filter.ByExcluding(Serilog.Filters.Matching.FromSource(
                        "Microsoft.AspNetCore.Routing.EndpointMiddleware"))
                    .Filter.ByExcluding(Serilog.Filters.Matching.FromSource(
                        "Microsoft.AspNetCore.Hosting.Diagnostics"))
                    .WriteTo.Console(outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {SourceContext}: {Message:lj}{NewLine}{Exception}"))
                .WriteTo.File(
                    path: logPath,
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 30,
                    fileSizeLimitBytes: 1024L * 1024L * 1024L,
                    shared: true,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {SourceContext}: {Message:lj}{NewLine}{Exception}")
                .WriteTo.EventLog(
                    source: "TelvonexPromunGrpcService",
                    logName: "Application",
                    machineName: ".",
                    manageEventSource: false,
                    outputTemplate: "[{Level:u3}] {SourceContext}: {Message:lj}{NewLine}{Exception}",
                    restrictedToMinimumLevel: LogEventLevel.Information);
        });

        // Everything from configuration loading through app.Run sits in this try, so a missing
        // platform, a DI error at Build or a failure while running all reach the shared catch
        // below.
        try
        {
            // Load external production config (if deployed via installer)
            // Lets admins edit %ProgramData%\Telvonex Solutions\Promun\appsettings.Production.json
            // without rebuilding the binary. Silently skipped in dev/test where the
            // file won't exist - appsettings.Production.json next to the binary
            // (if any) still applies for dev.
            if (!builder.Environment.IsDevelopment())
            {
                // Resolves the same common application data folder that the non-Development log
                // path uses, so the external config and the logs sit side by side.
                var programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var externalConfigPath = Path.Combine(
                    programData, "Telvonex Solutions", "Promun", "appsettings.Production.json");
                // Sources added after CreateBuilder's defaults win lookups, so values in this file
                // override appsettings.json, the environment file, environment variables and
                // command-line arguments; reloadOnChange lets edits be seen by later reads of
                // configuration.
                builder.Configuration.AddJsonFile(externalConfigPath,
                    optional: true, reloadOnChange: true);
            }

            // Encrypted config store. Layered AFTER appsettings.Production.json so
            // its values override plaintext defaults.
            // Skipped under tests that don't simulate the service root layout.
            if (!builder.Configuration.GetValue<bool>("Testing:SkipPlatformCheck"))
            {
                // Registered after the external JSON file, so a key present in both resolves to
                // the secure store's value; the same test flag that skips the x86 check also skips
                // this source.
                builder.Configuration.AddSecureConfigStore();
            }

            // Configure Kestrel
            builder.WebHost.ConfigureKestrel((context, options) =>
            {
                // Use endpoint configuration from appsettings if available
                var kestrelConfig = context.Configuration.GetSection("Kestrel");
                // Both the Kestrel section and its Endpoints child must exist; a Kestrel section
                // that only holds limits or defaults still falls through to the localhost default.
                if (kestrelConfig.Exists() && kestrelConfig.GetSection("Endpoints").Exists())
                {
                    // Binds the endpoints from the section once at startup; later changes to these
                    // keys are not re-bound until the process restarts.
                    options.Configure(kestrelConfig);
                }
                else
                {
                    // Fallback to default configuration
                    options.ListenLocalhost(7000, listenOptions =>
                    {
                        // The fallback listener is plain HTTP on loopback port 7000 only, and it
                        // is used only when no endpoints are configured.
                        listenOptions.Protocols = HttpProtocols.Http1AndHttp2;
                    });
                }
            });

            // Verify x86 platform at runtime.
            // appsettings.Testing.json sets Testing:SkipPlatformCheck=true so
            // integration tests that load this Program class keep working.
            // The installed service MUST run with this check enabled - if this throws
            // in production, it means <PlatformTarget>x86</PlatformTarget> wasn't
            // honored at publish time and we must NOT continue into an x64 runtime
            // where the OpenEdge ODBC calls would fail.
            if (!builder.Configuration.GetValue<bool>("Testing:SkipPlatformCheck") && IntPtr.Size != 4)
            {
                // Thrown inside the try, so in production it is logged as fatal and written to the
                // Event Log, and Main returns 1 before any service is registered.
                throw new PlatformNotSupportedException(
                    $"This service MUST run as x86 (32-bit) for OpenEdge ODBC compatibility. " +
                    $"Current platform: {(IntPtr.Size == 8 ? "x64 (64-bit)" : "unknown")}. " +
                    $"Ensure <PlatformTarget>x86</PlatformTarget> is set in the .csproj file.");
            }

            // Log platform architecture
            Log.Information("Running as {Platform} process",
                IntPtr.Size == 4 ? "x86 (32-bit)" : "x64 (64-bit)");

            // Compute the HTTPS port for the admin connections URL.
            var httpsUrlRaw = builder.Configuration["Kestrel:Endpoints:Https:Url"];
            // 7001 is used whenever the HTTPS URL is missing or fails to parse; it only feeds the
            // admin link in the startup warning.
            int httpsPort = 7001;
            if (!string.IsNullOrWhiteSpace(httpsUrlRaw) &&
                Uri.TryCreate(httpsUrlRaw.Replace("*", "localhost").Replace("+", "localhost"),
                              UriKind.Absolute, out var httpsUri))
            {
                // Only the port is kept; the link always points at localhost regardless of the
                // configured host.
                httpsPort = httpsUri.Port;
            }
            // Link logged below so the operator knows to open /admin for DB config.
            var dbConfigUrl = $"https://localhost:{httpsPort}/admin/connections";

            // Required connection strings: missing ones are collected and reported once below.
            var missingConnections = new System.Collections.Generic.List<string>();
            // Records the database's short name when its key is missing or blank and returns an
            // empty string, so registration continues and every missing name is reported in one
            // warning instead of failing on the first.
            string RequireDb(string name, string key)
            {
                var cs = builder.Configuration[key];
                if (string.IsNullOrWhiteSpace(cs))
                {
                    missingConnections.Add(name);
                    return string.Empty; // benign: host resolves without a DB string
                }
                return cs;
            }

            // The missing-connections check below only sees names if this callback has run by the
            // time the call returns, because RequireDb fills the list from inside it.
            builder.Services.AddPromunSdkWithAutoDiscovery(config =>
            {
                // rec, inc and promun are the required databases; each blank or absent key adds
                // its name to missingConnections.
                config.RecConnectionString = RequireDb("rec", "Promun:ConnectionStrings:rec");
                config.IncConnectionString = RequireDb("inc", "Promun:ConnectionStrings:inc");
                config.PromunConnectionString = RequireDb("promun", "Promun:ConnectionStrings:promun");
                // Optional databases. When absent, features that
                // need them degrade gracefully — do not treat as missing.
                config.ExdConnectionString = builder.Configuration["Promun:ConnectionStrings:exd"] ?? string.Empty;
                // Same rule as exd: a null value becomes an empty string and is not reported as
                // missing.
                config.HrsConnectionString = builder.Configuration["Promun:ConnectionStrings:hrs"] ?? string.Empty;
                config.ArcConnectionString = builder.Configuration["Promun:ConnectionStrings:arc"] ?? string.Empty;
                // A value under Promun:DefaultTimeoutSeconds wins; otherwise ConfigRegistry
                // supplies the default for System.DefaultTimeoutSeconds, with 30 as its fallback.
                config.DefaultTimeoutSeconds = builder.Configuration.GetValue("Promun:DefaultTimeoutSeconds",
                    Telvonex.Dalrofen.Shared.Configuration.ConfigRegistry.GetIntDefault("System.DefaultTimeoutSeconds", 30));
                // Same pattern: configured value first, then the registry default, then 10.
                config.MaxConcurrentConnections = builder.Configuration.GetValue("Promun:MaxConcurrentConnections",
                    Telvonex.Dalrofen.Shared.Configuration.ConfigRegistry.GetIntDefault("Performance.MaxConcurrentConnections", 10));
                // Same pattern for a bool: configured value, then the registry default, then
                // false.
                config.EnableSqlLogging = builder.Configuration.GetValue("Promun:EnableSqlLogging",
                    Telvonex.Dalrofen.Shared.Configuration.ConfigRegistry.GetBoolDefault("Performance.EnableSqlLogging", false));
            }, builder.Configuration);
            // One warning lists all missing names joined by commas, for example "rec, promun",
            // together with the admin connections link.
            if (missingConnections.Count > 0)
            {
                Log.Warning("Promun service starting WITHOUT required connection strings: {Missing}. " +
                    "gRPC handlers that need these DBs will fail until configured. Open {Url} to set them.",
                    string.Join(", ", missingConnections), dbConfigUrl);
            }

            // Add gRPC
            builder.Services.AddGrpc(options =>
            {
                // 10 * 1024 * 1024 = 10,485,760 bytes; larger incoming messages are rejected by
                // the gRPC server.
                options.MaxReceiveMessageSize = 10 * 1024 * 1024; // 10 MB
                options.MaxSendMessageSize = 10 * 1024 * 1024; // 10 MB
                // Exception details are sent to clients only in Development; other environments
                // send generic error statuses.
                options.EnableDetailedErrors = builder.Environment.IsDevelopment();

                // Add interceptors (the first is the outermost: ErrorHandling maps ModuleGate's refusal too)
                options.Interceptors.Add<ErrorHandlingInterceptor>();
                // Interceptors run in the order added, so ErrorHandling wraps ModuleGate, which
                // wraps Logging, which wraps CallerIdentity, which wraps the service method.
                options.Interceptors.Add<ModuleGateInterceptor>();
                options.Interceptors.Add<LoggingInterceptor>();
                options.Interceptors.Add<CallerIdentityInterceptor>();
            });

            // GalviTia dependency checks, reported by /health/schema with the SDK's own checks.
            builder.Services.AddHealthChecks()
                .AddCheck(ServerCertificateTrustCheck.Name, new ServerCertificateTrustCheck())
                .AddCheck<PromunReceiptingConfigCheck>(PromunReceiptingConfigCheck.Name);

            // A single shared instance for the whole process lifetime.
            builder.Services.AddSingleton<OutboxBadgeService>();
            // Admin page services: log viewer (Logs) and the host-local site values (SiteParameters).
            builder.Services.AddSingleton<GrpcLogViewerService>();
            // Singleton, so all admin pages and requests read and write the same override store
            // instance.
            builder.Services.AddSingleton<Telvonex.Dalrofen.Dba.Schema.Parameters.ParameterOverrideStore>();

            // Scoped, so each request or gRPC call gets its own feature flag service.
            builder.Services.AddScoped<IFeatureFlagService, FeatureFlagService>();

            // Interceptors
            builder.Services.AddScoped<ModuleGateInterceptor>();
            // Interceptors added by type are taken from the container when registered: ModuleGate
            // is scoped and created per call, while these singletons are shared by every call and
            // must not keep per-call state.
            builder.Services.AddSingleton<ErrorHandlingInterceptor>();
            builder.Services.AddSingleton<LoggingInterceptor>();
            builder.Services.AddSingleton<CallerIdentityInterceptor>();
            // CallerRegistry is process-wide, while ICallerContext below is created per request,
            // so caller details do not leak between calls.
            builder.Services.AddSingleton<CallerRegistry>();
            builder.Services.AddScoped<ICallerContext, CallerContext>();

            // OpenTelemetry: traces + metrics, exported over OTLP when an endpoint is configured.
            var otelConfig = builder.Configuration.GetSection("OpenTelemetry");
            // When OtlpEndpoint is absent, instrumentation still runs but nothing is exported.
            var otlpEndpoint = otelConfig["OtlpEndpoint"];
            // ServiceName falls back to the assembly name when the OpenTelemetry section does not
            // set it.
            var serviceName = otelConfig["ServiceName"] ?? "Telvonex.Promun.GrpcService";
            // The version comes from the assembly's version, with "1.0.0" only when the assembly
            // has none.
            var serviceVersion = typeof(Program).Assembly.GetName().Version?.ToString() ?? "1.0.0";
            builder.Services.AddOpenTelemetry()
                .ConfigureResource(r => r
                    .AddService(serviceName, serviceVersion: serviceVersion)
                    .AddAttributes([new KeyValuePair<string, object>("deployment.environment", builder.Environment.EnvironmentName)]))
                .WithTracing(traces =>
                {
                    // RecordException adds exception details to request spans that fail.
                    traces.AddAspNetCoreInstrumentation(o => o.RecordException = true)
                          .AddHttpClientInstrumentation();
                    // The exporter is added only for a non-blank endpoint; an endpoint that is not
                    // an absolute URI makes the Uri constructor throw during setup.
                    if (!string.IsNullOrWhiteSpace(otlpEndpoint))
                    {
                        traces.AddOtlpExporter(o => o.Endpoint = new Uri(otlpEndpoint));
                    }
                })
                .WithMetrics(metrics =>
                {
                    // Collects instruments created under the meter name
                    // "Telvonex.Promun.GrpcService" together with the ASP.NET Core, HttpClient and
                    // runtime meters.
                    metrics.AddMeter("Telvonex.Promun.GrpcService")
                           .AddAspNetCoreInstrumentation()
                           .AddHttpClientInstrumentation()
                           .AddRuntimeInstrumentation();
                    // Same rule as for traces: metrics are exported only when an endpoint is
                    // configured.
                    if (!string.IsNullOrWhiteSpace(otlpEndpoint))
                    {
                        metrics.AddOtlpExporter(o => o.Endpoint = new Uri(otlpEndpoint));
                    }
                });

            // CORS policy for gRPC-Web callers. Permissive (AllowAnyOrigin);
            // tighten before exposing the port to the public internet.
            builder.Services.AddCors(options =>
            {
                // The exposed headers let browser scripts read gRPC status and encoding headers
                // from cross-origin responses, which they could not see otherwise.
                options.AddPolicy("AllowGrpcWeb", policy =>
                    policy.AllowAnyOrigin()
                          .AllowAnyMethod()
                          .AllowAnyHeader()
                          .WithExposedHeaders(
                              "Grpc-Status", "Grpc-Message",
                              "Grpc-Encoding", "Grpc-Accept-Encoding"));
            });

            // Add Windows Service support
            builder.Services.AddWindowsService(options =>
            {
                // Takes effect only when the process runs under the Windows service manager; a
                // console or development run behaves as a normal host.
                options.ServiceName = "Telvonex.Promun.GrpcService";
            });

            // Blazor Server — the admin maintenance site. Runs on the same
            // Kestrel as gRPC. Interactive Server mode keeps data access server-side.
            builder.Services.AddRazorComponents()
                .AddInteractiveServerComponents();

            // Axiom services.
            builder.Services.AddAxiom();

            // Service registration ends here; the middleware registered below runs in the order
            // added, before the mapped endpoints execute.
            var app = builder.Build();

            // Blazor Server: serve wwwroot (bootstrap/icons css+js) + antiforgery tokens.
            app.UseStaticFiles();
            // Antiforgery validation for the Razor form posts needs to sit in the pipeline before
            // the mapped components.
            app.UseAntiforgery();

            // Lock the admin/maintenance UI to loopback by default. The webpages expose
            // cert rotation + endpoint reconfiguration, which are real security levers
            // (an attacker hitting them could redirect clients to a self-signed cert).
            // Other endpoints (gRPC services, /health) stay reachable from anywhere.
            // Flip `Security:AdminUiAllowRemote=true` in appsettings.Production.json
            // to allow LAN access.
            var allowRemoteAdmin = builder.Configuration.GetValue<bool>("Security:AdminUiAllowRemote");
            // The loopback filter is installed only when remote admin is not allowed; with the
            // flag true, admin pages and /admin/api are served to any address.
            if (!allowRemoteAdmin)
            {
                // Runs for every request but acts only on admin paths; everything else passes
                // straight to next.
                app.Use(async (context, next) =>
                {
                    var path = context.Request.Path;
                    // StartsWithSegments matches "/admin" and "/admin/connections" but not
                    // "/administrator"; the root path and an empty path also count, since the root
                    // redirects to /admin.
                    bool isAdmin = path.StartsWithSegments("/admin")
                                || path == "/"
                                || !path.HasValue;
                    if (isAdmin)
                    {
                        var remote = context.Connection.RemoteIpAddress;
                        bool isLoopback = remote is null || System.Net.IPAddress.IsLoopback(remote);
                        if (!isLoopback)
                        {
                            // Short-circuits with 403 and a text hint; next is not called, so the
                            // admin endpoint never runs.
                            context.Response.StatusCode = 403;
                            await context.Response.WriteAsync(
                                "Admin UI is restricted to localhost. RDP to the server to access /admin, " +
                                "or set Security:AdminUiAllowRemote=true in appsettings.Production.json to allow LAN access.");
                            return;
                        }
                    }
                    await next();
                });
            }

            // Admin API posts sent by a browser must come from the same origin
            // that the request targets; cross-site pages are refused.
            app.Use(async (context, next) =>
            {
                // Applies to every POST under /admin/api whether or not the loopback filter is
                // active, so it also covers remote admin access.
                if (HttpMethods.IsPost(context.Request.Method) &&
                    context.Request.Path.StartsWithSegments("/admin/api"))
                {
                    // Browsers send Origin on cross-origin and same-origin POSTs; clients that
                    // send none, such as scripts or curl, skip the check entirely.
                    var origin = context.Request.Headers.Origin.ToString();
                    if (!string.IsNullOrEmpty(origin) &&
                        !string.Equals(origin, $"{context.Request.Scheme}://{context.Request.Host}", StringComparison.OrdinalIgnoreCase))
                    {
                        // The refusal has no body; the endpoint is never reached.
                        context.Response.StatusCode = 403;
                        return;
                    }
                }
                // Reached for non-POST methods, paths outside /admin/api, an absent Origin, or a
                // matching Origin.
                await next();
            });

            // gRPC services
            app.MapGrpcService<ReceiptingService>();

            // Configuration service (see ConfigurationGrpcService.cs).
            app.MapGrpcService<ConfigurationGrpcService>();
            // Each service is mapped onto the same Kestrel endpoints as the admin site and passes
            // through the interceptor chain registered above.
            app.MapGrpcService<DebtorsService>();
            app.MapGrpcService<HumanResourcesService>();
            app.MapGrpcService<CreditorsService>();
            app.MapGrpcService<MeterReadingService>();

            // Blazor Server pages (after gRPC mapping so gRPC routes take precedence).
            app.MapRazorComponents<Telvonex.Dalrofen.GrpcService.Components.App>()
                .AddInteractiveServerRenderMode();

            // /admin/api/restart — stops the host in Development; otherwise exits the
            // process with code 1 so the service manager restarts it.
            // Remote callers are rejected by the loopback filter above unless AdminUiAllowRemote=true.
            app.MapPost("/admin/api/restart", (IWebHostEnvironment env, IHostApplicationLifetime lifetime) =>
            {
                // Runs detached so the response can be written first; the 300 ms delay gives it
                // time to reach the client before the host stops or the process exits.
                _ = Task.Run(async () =>
                {
                    await Task.Delay(300);
                    // Development stops the host gracefully, so Main returns 0 after app.Run;
                    // other environments exit at once with code 1, skipping the finally block and
                    // Serilog flushing.
                    if (env.IsDevelopment())
                    {
                        lifetime.StopApplication();
                    }
                    else
                    {
                        Environment.Exit(1);
                    }
                });
                // Returns before the delayed task runs; restarted is true only in Development,
                // even though other environments also terminate the process.
                return Results.Ok(new { restarted = env.IsDevelopment() });
            });

            // /admin/api/certificates/public.cer - download the public cert
            // (DER-encoded X.509 .cer). Used by the admin UI to seed
            // LocalMachine\Root on remote client hosts without requiring
            // them to pull the .pfx (which is operator-only by design - it
            // leaks the private key).
            app.MapGet("/admin/api/certificates/public.cer", (HttpContext ctx, ILogger<Program> logger) =>
            {
                try
                {
                    // Only FileNotFoundException becomes a 404; any other failure from
                    // ExportPublicCertificate propagates out of the handler as a server error.
                    var bytes = CertificateManager.ExportPublicCertificate();
                    logger.LogInformation("Cert public-cert download served to {RemoteIP} ({Bytes} bytes)",
                        ctx.Connection.RemoteIpAddress, bytes.Length);
                    return Results.File(bytes, contentType: "application/pkix-cert",
                        fileDownloadName: "promun-grpc.cer");
                }
                catch (FileNotFoundException)
                {
                    // Points the operator to either way of creating the certificate: the CLI
                    // bootstrap flag or the rotate action in the admin UI.
                    return Results.NotFound(new { error = "No certificate has been generated yet. Run --bootstrap-cert or click Rotate first." });
                }
            });

            // /admin/api/certificates - read current cert paths + thumbprint + expiry.
            //
            // When no certificate can be loaded, report both the LocalMachine path
            // and the per-user path, whether each exists on disk, and the lookup error.
            app.MapGet("/admin/api/certificates", () =>
            {
                // canRotate in both response shapes reflects only whether this process is
                // elevated.
                var elevated = CertificateManager.IsElevated();
                // GetCurrent returns null when no certificate could be loaded, in which case
                // lookupError carries the reason reported to the UI.
                var current = CertificateManager.GetCurrent(out var lookupError);
                if (current is null)
                {
                    var machinePath = CertificateManager.GetCertificatePath();
                    var userPath = CertificateManager.GetUserCertificatePath();
                    // Reports both candidate paths and whether each file exists, so the UI can
                    // tell an absent file from one that exists but did not load.
                    return Results.Ok(new
                    {
                        exists = false,
                        canRotate = elevated,
                        // canonical (elevated-write) target - always surfaced
                        expectedMachinePath = machinePath,
                        // per-user candidate
                        expectedUserPath = userPath,
                        expectedMachinePathExists = File.Exists(machinePath),
                        expectedUserPathExists = File.Exists(userPath),
                        // diagnostic: why weren't we able to load whatever exists?
                        lookupError,
                    });
                }
                // The found branch returns the certificate's details instead of the candidate
                // paths.
                return Results.Ok(new
                {
                    exists = true,
                    thumbprint = current.Thumbprint,
                    expiry = current.Expiry,
                    daysRemaining = (int)(current.Expiry - DateTimeOffset.UtcNow).TotalDays,
                    path = current.Path,
                    aclApplied = current.AclApplied,
                    trustedRootInstalled = current.TrustedRootInstalled,
                    canRotate = elevated,
                });
            });

            // /admin/api/certificates/rotate-elevated — spawns the companion
            // Rotate-Certificate.ps1 next to the service exe. The script handles the
            // rotation and restarts the service; this endpoint only spawns it. The
            // browser then reconnects when the service comes back up.
            //
            // Same loopback gating as /restart.
            app.MapPost("/admin/api/certificates/rotate-elevated", (HttpContext ctx, ILogger<Program> logger) =>
            {
                // The caller's address and the host's elevation are logged before anything else,
                // so even failed attempts leave a trace.
                var remote = ctx.Connection.RemoteIpAddress;
                logger.LogInformation("Cert rotate-elevated requested from {RemoteIP}, hostElevated={Elevated}",
                    remote, CertificateManager.IsElevated());

                // The script is looked up only next to the running binary.
                var scriptPath = Path.Combine(AppContext.BaseDirectory, "Rotate-Certificate.ps1");
                // A missing script returns 500 without trying to start PowerShell.
                if (!File.Exists(scriptPath))
                {
                    logger.LogError("Rotate-Certificate.ps1 missing at {ScriptPath}", scriptPath);
                    // The problem detail includes the full path that was checked.
                    return Results.Problem(
                        detail: $"Rotate-Certificate.ps1 not found next to the service exe ({scriptPath}). In dev, run `dotnet build` to copy it; in prod, re-run the installer.",
                        statusCode: 500,
                        title: "Companion script missing");
                }

                // Resolve the exe path at request time so re-installs under new paths still work.
                var exePath = Environment.ProcessPath
                    ?? Path.Combine(AppContext.BaseDirectory, "Telvonex.Promun.GrpcService.exe");

                // Only the process start is guarded; the handler does not wait for the script or
                // check its exit code.
                try
                {
                    // Starts powershell.exe directly rather than through the shell, with no
                    // console window, working from the binary's folder.
                    var psi = new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = "powershell.exe",
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        WorkingDirectory = AppContext.BaseDirectory,
                    };
                    // ArgumentList lets the runtime quote args for us.
                    psi.ArgumentList.Add("-NoProfile");
                    // Bypass applies only to this PowerShell invocation, so the script runs even
                    // when machine policy blocks unsigned scripts.
                    psi.ArgumentList.Add("-ExecutionPolicy");
                    psi.ArgumentList.Add("Bypass");
                    // -File must come right before the script path; the parameters after it go to
                    // the script, not to PowerShell.
                    psi.ArgumentList.Add("-File");
                    psi.ArgumentList.Add(scriptPath);
                    // The script receives the executable path as its -ExePath parameter.
                    psi.ArgumentList.Add("-ExePath");
                    psi.ArgumentList.Add(exePath);

                    // Process.Start can return null, which is why every later use of proc is
                    // null-conditional.
                    var proc = System.Diagnostics.Process.Start(psi);
                    logger.LogInformation(
                        "Rotate-Certificate.ps1 spawned (pid={Pid}) by {RemoteIP}; the service will restart when the script finishes.",
                        proc?.Id, remote);

                    // 202 with no Location: the rotation happens outside this request, and spawned
                    // reports only whether a process object was returned.
                    return Results.Accepted((string?)null, new
                    {
                        spawned = proc is not null,
                        script = scriptPath,
                        pid = proc?.Id,
                        message = "Rotate-Certificate.ps1 spawned. If the host isn't already elevated, a UAC prompt will appear on the service's interactive desktop. The service will restart automatically (or you'll need to restart the dev host manually). This page will reconnect once Kestrel is back up.",
                    });
                }
                catch (Exception ex)
                {
                    // Failures to start PowerShell, such as it not being found, are logged with
                    // the script path and returned as 500.
                    logger.LogError(ex, "Failed to spawn elevated rotate script {ScriptPath}", scriptPath);
                    return Results.Problem(
                        detail: ex.Message,
                        statusCode: 500,
                        title: "Failed to spawn elevated rotate");
                }
            });

            // /admin/api/certificates/rotate — in-process rotation.
            //
            // Rotates the certificate inside the service process; without admin
            // rights this may fail or only partially apply (see the returned
            // aclApplied / trustedRootInstalled / warning). The script-based path is
            // /admin/api/certificates/rotate-elevated.
            app.MapPost("/admin/api/certificates/rotate", (HttpContext ctx, ILogger<Program> logger) =>
            {
                // Unlike rotate-elevated, this runs the rotation synchronously inside the request
                // under the service's own account.
                var remote = ctx.Connection.RemoteIpAddress;
                var elevated = CertificateManager.IsElevated();
                logger.LogInformation("Cert rotate (in-process) requested from {RemoteIP}, hostElevated={Elevated}",
                    remote, elevated);
                try
                {
                    // force: true always regenerates, and the request logger receives
                    // CertificateManager's own log entries.
                    var info = CertificateManager.EnsureCertificate(force: true, logger);
                    logger.LogInformation(
                        "Cert rotated by {RemoteIP}: thumbprint={Thumbprint}, path={Path}, aclApplied={AclApplied}, trustedRootInstalled={TrustedRootInstalled}, warning={Warning}",
                        remote, info.Thumbprint, info.Path, info.AclApplied, info.TrustedRootInstalled, info.Warning);
                    // The response mirrors the CLI output: partial results show up as aclApplied
                    // or trustedRootInstalled being false, or as a warning.
                    return Results.Ok(new
                    {
                        thumbprint = info.Thumbprint,
                        expiry = info.Expiry,
                        path = info.Path,
                        aclApplied = info.AclApplied,
                        trustedRootInstalled = info.TrustedRootInstalled,
                        warning = info.Warning,
                    });
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Cert rotate failed (requested by {RemoteIP})", remote);
                    return Results.Problem(
                        detail: ex.Message,
                        statusCode: 500,
                        title: "Cert rotation failed");
                }
            });

            // /admin/api/endpoints - report configured HTTP/HTTPS endpoints
            app.MapGet("/admin/api/endpoints", (Microsoft.Extensions.Configuration.IConfiguration config) =>
            {
                // Reads configuration at request time, so edits to the external file show up here;
                // these are the configured URL strings, not the addresses Kestrel actually bound,
                // and both are null when the localhost fallback is in use.
                var http = config["Kestrel:Endpoints:Http:Url"];
                var https = config["Kestrel:Endpoints:Https:Url"];
                return Results.Ok(new
                {
                    http,
                    https
                });
            });

            // /admin/api/endpoints (POST) — write new HTTP/HTTPS port numbers to
            // appsettings.Production.json. Body: { httpPort: 7000, httpsPort: 7001 }.
            // Returns the persisted values; the SERVICE NEEDS A RESTART to apply.
            app.MapPost("/admin/api/endpoints", async (HttpRequest req, IWebHostEnvironment env) =>
            {
                try
                {
                    // Web defaults match property names without regard to case, so httpPort and
                    // httpsPort bind; an empty or malformed body throws JsonException, which the
                    // catch turns into 500.
                    var body = await System.Text.Json.JsonSerializer.DeserializeAsync<EndpointUpdate>(req.Body,
                        new System.Text.Json.JsonSerializerOptions(System.Text.Json.JsonSerializerDefaults.Web));
                    // Reached when the body is the JSON literal null.
                    if (body is null) return Results.BadRequest(new { error = "Empty body" });
                    // The range is inclusive: 7000 and 7009 pass, 7010 is refused for HTTP.
                    if (body.HttpPort < 7000 || body.HttpPort > 7009)
                        return Results.BadRequest(new { error = $"HTTP port {body.HttpPort} is outside the URL-ACL-reserved range 7000-7009. Run 'netsh http add urlacl url=http://+:{body.HttpPort}/ user=\"NT SERVICE\\TelvonexPromunGrpcService\"' as admin to extend." });
                    // HTTPS has its own range shifted by one: 7010 passes here, 7000 is refused.
                    if (body.HttpsPort < 7001 || body.HttpsPort > 7010)
                        return Results.BadRequest(new { error = $"HTTPS port {body.HttpsPort} is outside the URL-ACL-reserved range 7001-7010. Run 'netsh http add urlacl url=https://+:{body.HttpsPort}/ user=\"NT SERVICE\\TelvonexPromunGrpcService\"' as admin to extend." });

                    // Development: the file next to the running exe.
                    // Otherwise: the external production config under %ProgramData%.
                    var prodConfigPath = env.IsDevelopment()
                        ? Path.Combine(AppContext.BaseDirectory, "appsettings.Production.json")
                        : Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            "Telvonex Solutions", "Promun", "appsettings.Production.json");

                    System.Text.Json.Nodes.JsonObject root;
                    // An absent file starts from an empty object, so the first save creates a file
                    // that holds only the Kestrel section.
                    if (File.Exists(prodConfigPath))
                    {
                        // The existing file is read whole and rewritten below; other top-level
                        // sections survive as parsed values.
                        var raw = await File.ReadAllTextAsync(prodConfigPath);
                        // A root of JSON null becomes a new object; a root that is an array, or a
                        // file with comments or trailing commas, throws and returns 500 without
                        // writing anything.
                        root = System.Text.Json.Nodes.JsonNode.Parse(raw)?.AsObject()
                            ?? new System.Text.Json.Nodes.JsonObject();
                    }
                    else
                    {
                        root = new System.Text.Json.Nodes.JsonObject();
                    }

                    // Drill into Kestrel:Endpoints:Http.Url and Kestrel:Endpoints:Https.Url
                    var kestrel = root["Kestrel"]?.AsObject() ?? new System.Text.Json.Nodes.JsonObject();
                    var endpoints = kestrel["Endpoints"]?.AsObject() ?? new System.Text.Json.Nodes.JsonObject();
                    var http = endpoints["Http"]?.AsObject() ?? new System.Text.Json.Nodes.JsonObject();
                    var https = endpoints["Https"]?.AsObject() ?? new System.Text.Json.Nodes.JsonObject();

                    // HTTP is bound to the IPv4 loopback address only, while HTTPS below listens
                    // on all IPv4 interfaces; both Urls are overwritten on every save.
                    http["Url"] = $"http://127.0.0.1:{body.HttpPort}";
                    // Protocols is written only when absent, so an existing value for either
                    // endpoint is kept.
                    if (https["Protocols"] is null) https["Protocols"] = "Http1AndHttp2";
                    https["Url"] = $"https://0.0.0.0:{body.HttpsPort}";
                    // An existing Certificate entry is kept unchanged; only a missing one is
                    // filled with the machine path and the PFX password from CertificateManager.
                    if (https["Certificate"] is null)
                    {
                        https["Certificate"] = new System.Text.Json.Nodes.JsonObject
                        {
                            ["Path"] = CertificateManager.GetCertificatePath(),
                            ["Password"] = CertificateManager.PfxPassword,
                        };
                    }
                    if (http["Protocols"] is null) http["Protocols"] = "Http1AndHttp2";

                    // Links any objects created above into the tree; objects that came from the
                    // file are already in place.
                    endpoints["Http"] = http;
                    endpoints["Https"] = https;
                    kestrel["Endpoints"] = endpoints;
                    root["Kestrel"] = kestrel;

                    // Creates the target folder when it does not exist yet, which is needed on a
                    // machine where the external config has never been written.
                    var dir = Path.GetDirectoryName(prodConfigPath);
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                    var output = root.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true });
                    // The running Kestrel keeps its current bindings: endpoints are bound once at
                    // startup, so the new ports take effect only after a restart.
                    await File.WriteAllTextAsync(prodConfigPath, output);

                    // Echoes the validated ports, not a re-read of the file.
                    return Results.Ok(new { httpPort = body.HttpPort, httpsPort = body.HttpsPort });
                }
                catch (Exception ex)
                {
                    // Read, parse, validation and write failures all end here as 500 with the
                    // exception message.
                    return Results.Problem(detail: ex.Message, statusCode: 500, title: "Endpoint update failed");
                }
            });

            // Health endpoints
            app.MapGet("/health", () => Results.Ok(new
            {
                status = "healthy",
                platform = IntPtr.Size == 4 ? "x86 (32-bit)" : "x64 (64-bit)",
                timestamp = DateTime.UtcNow,
                version = typeof(Program).Assembly.GetName().Version?.ToString() ?? "unknown",
                environment = builder.Environment.EnvironmentName
            }));

            // Runs every registered check, including the certificate trust and receipting config
            // checks; by default Healthy and Degraded return 200 and Unhealthy returns 503.
            app.MapHealthChecks("/health/schema");

            // Root endpoint
            app.MapGet("/", () => Results.Redirect("/admin", permanent: false, preserveMethod: false));

            // Logged just before the host starts listening, after every endpoint is mapped.
            Log.Information("Starting Telvonex Promun gRPC Service | Environment: {Environment}", builder.Environment.EnvironmentName);

            // Diagnostic: list optional DB connection strings (non-fatal).
            foreach (var (key, label) in new[] { ("exd", "Creditors"), ("hrs", "Human Resources"), ("arc", "Archive") })
            {
                // Uses the built app's configuration; only null or empty counts as not configured,
                // so a whitespace value is logged as configured.
                var has = !string.IsNullOrEmpty(app.Configuration[$"Promun:ConnectionStrings:{key}"]);
                if (has)
                    Log.Information("Optional DB {Key} ({Label}): configured", key, label);
                else
                    Log.Warning("Optional DB {Key} ({Label}): not configured — related features unavailable", key, label);
            }

            // Blocks until shutdown; a graceful stop falls through to the final return 0.
            app.Run();
        }
        catch (Exception ex) when (ex is not OperationCanceledException and not Microsoft.Extensions.Hosting.HostAbortedException)
        {
            // IMPORTANT: tests need to see DI errors as exceptions, not as Environment.Exit(1)
            // (which kills the test process). Rethrow when a test is driving the builder.
            if (builder.Configuration.GetValue<bool>("Testing:SkipPlatformCheck") ||
                Environment.GetEnvironmentVariable("ASPNETCORE_TEST_CONTENTROOT_TELVONEX.PROMUN.GRPCSERVICE") is not null)
            {
                // Rethrowing keeps the exception visible to a test host; the finally block still
                // flushes Serilog.
                throw;
            }

            // Reaches the Serilog sinks first; the Event Log entry below is written directly,
            // independent of Serilog.
            Log.Fatal(ex, "Host terminated unexpectedly");
            // Also write to Windows Event Log as a final-ditch persistence, for
            // failures that prevent Serilog from flushing the last Fatal line.
            try
            {
                // Creating a source needs administrator rights; any failure here or in WriteEntry
                // is swallowed by the empty catch.
                if (!EventLog.SourceExists("TelvonexPromunGrpcService"))
                    EventLog.CreateEventSource("TelvonexPromunGrpcService", "Application");
                // Event ID 1000 marks startup failures; the message carries the exception type,
                // its message and its full text including the stack trace.
                EventLog.WriteEntry("TelvonexPromunGrpcService",
                    $"Telvonex Promun gRPC Service failed to start: {ex.GetType().Name}: {ex.Message}\n\n{ex}",
                    System.Diagnostics.EventLogEntryType.Error,
                    eventID: 1000);
            }
            catch { /* swallow - Event Log write is best-effort */ }
            // The finally block runs before this value leaves Main, so the Fatal line is flushed
            // first.
            return 1;
        }
        finally
        {
            // Runs on normal return, on the failure return and on rethrow, but not after
            // Environment.Exit in the restart endpoint.
            Log.CloseAndFlush();
        }

        // Reached only after app.Run returns from a graceful stop.
        return 0;
    }
}

