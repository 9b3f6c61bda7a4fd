/*
 * Registers the context for SQLite and, at initialization, creates the database and its tables
 * when they are missing.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TunnelCountryRock.EntityFrameworkCore;

[DependsOn(typeof(TunnelCountryRockDomainModule))]
public class TunnelCountryRockEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Gives null when there is no "Default" connection string.
        var connectionString = context.Services.GetConfiguration().GetConnectionString("Default");
        context.Services.AddDbContext<TunnelCountryRockDbContext>(options => options.UseSqlite(connectionString));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // The context is registered as scoped, so it is resolved from a scope of its own, which
        // disposes it afterwards.
        using var scope = context.ServiceProvider.CreateScope();
        // Does nothing when the database already exists, and applies no migrations, so an entity
        // change does not alter tables that are already there.
        scope.ServiceProvider.GetRequiredService<TunnelCountryRockDbContext>().Database.EnsureCreated();
    }
}
