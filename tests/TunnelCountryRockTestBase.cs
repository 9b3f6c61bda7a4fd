/*
 * Gives each test its own ABP application, built from a test module on the application and Entity
 * Framework Core modules and pointed at a fresh SQLite file in the temp folder. The constructor
 * builds the configuration in memory, initializes the application and signs in. Dispose tears the
 * application down and removes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.TunnelCountryRock.EntityFrameworkCore;

namespace Zalvotia.Ics.TunnelCountryRock.Tests;

[DependsOn(typeof(TunnelCountryRockApplicationModule), typeof(TunnelCountryRockEntityFrameworkCoreModule))]
public class TunnelCountryRockTestModule : AbpModule
{
}

/// <summary>Boots the module as the example does, on a SQLite database of its own, signed in with every permission.</summary>
public abstract class TunnelCountryRockTestBase : IDisposable
{
    /// <summary>
    /// Eight names times four suffixes gives 32 permissions, such as
    /// TunnelCountryRock.TunnelCountryRockCrackRecord and
    /// TunnelCountryRock.TunnelCountryRockCrackRecord.Delete.
    /// </summary>
    private static readonly string[] AllPermissions =
        new[] { "ClientGroup", "CrackClient", "StressClient", "SubsideClient", "SubsideClientNode", "CrackRecord", "StressRecord", "SubsideRecord" }
            .SelectMany(name => new[] { "", ".Create", ".Update", ".Delete" }.Select(action => $"TunnelCountryRock.TunnelCountryRock{name}{action}"))
            .ToArray();

    /// <summary>
    /// A new Guid per instance, so no two tests share a database.
    /// </summary>
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"TunnelCountryRock-{Guid.NewGuid()}.db");
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    protected TunnelCountryRockTestBase()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:Default"] = $"Data Source={_databasePath}",
            ["Abp:Telemetry:IsEnabled"] = "false",
        }).Build();
        _application = AbpApplicationFactory.Create<TunnelCountryRockTestModule>(options => options.Services.ReplaceConfiguration(configuration));
        _application.Initialize();
        SignIn(AllPermissions);
    }

    protected T GetRequiredService<T>() => _application.ServiceProvider.GetRequiredService<T>();

    protected static void SignIn(params string[] permissions)
    {
        // The non-empty authentication type makes the identity authenticated, and each permission
        // becomes one Permission claim.
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(permissions.Select(permission => new Claim("Permission", permission)), "Test"));
    }

    public void Dispose()
    {
        _application.Dispose();
        // Pooled connections can keep the file open, so they are cleared before the delete.
        SqliteConnection.ClearAllPools();
        File.Delete(_databasePath);
    }
}
