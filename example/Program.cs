// A short console host: boots the module with the ABP application factory, signs in with the stand-in
// (Permission claims of the current principal), and calls a few app services.
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Modularity;
using Zalvotia.Ics.TunnelCountryRock;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using Zalvotia.Ics.TunnelCountryRock.EntityFrameworkCore;
using Zalvotia.Ics.TunnelCountryRock.Records;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;

// Each name becomes a Permission claim, and the principal is read at every policy check. It is set
// before the first await, because Thread.CurrentPrincipal flows with the async context, so later
// awaits still see it.
Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[]
{
    "TunnelCountryRock.TunnelCountryRockClientGroup.Create",
    "TunnelCountryRock.TunnelCountryRockStressClient",
    "TunnelCountryRock.TunnelCountryRockStressClient.Create",
    "TunnelCountryRock.TunnelCountryRockStressRecord",
    "TunnelCountryRock.TunnelCountryRockStressRecord.Create",
}.Select(permission => new Claim("Permission", permission)), "Example"));

// Loads ExampleModule and every module it depends on. The using declaration disposes the
// application and its container when the program ends.
using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>();
// Runs each module's initialization, which includes creating the SQLite tables, so it must come
// before any service call.
await application.InitializeAsync();
// The context is scoped, so all services are taken from this one scope and share a single context.
using var scope = application.ServiceProvider.CreateScope();
var services = scope.ServiceProvider;

// The group is created first so that its Id can be stored as the stress client's GroupId.
var group = await services.GetRequiredService<ITunnelCountryRockClientGroupAppService>()
    .CreateAsync(new CreateUpdateTunnelCountryRockClientGroupDto { Name = "Section A" });
var stressClients = services.GetRequiredService<ITunnelCountryRockStressClientAppService>();
// The time stamp, for example "Stress 140509" at 14:05:09, keeps the names of runs a second or
// more apart distinct.
var client = await stressClients.CreateAsync(new CreateTunnelCountryRockStressClientDto { Name = $"Stress {DateTime.Now:HHmmss}", GroupId = group.Id });

var stressRecords = services.GetRequiredService<ITunnelCountryRockStressRecordAppService>();
var start = DateTime.Today.AddHours(8);
// The readings at 08:02 and 08:14 fall in different ten-minute spans: 08:00 to 08:10 and 08:10 to
// 08:20.
await stressRecords.CreateAsync(new TunnelCountryRockStressRecordDto { ClientId = client.Id, RecordTime = start.AddMinutes(2), Value = 1.5 });
await stressRecords.CreateAsync(new TunnelCountryRockStressRecordDto { ClientId = client.Id, RecordTime = start.AddMinutes(14), Value = 2.5 });

// MaxResultCount 100 replaces the default of 10. TotalCount counts every row before paging.
var list = await stressClients.GetListAsync(new PagedAndSortedResultRequestDto { MaxResultCount = 100 });
Console.WriteLine($"Stress clients: {list.TotalCount}");
foreach (var item in list.Items)
{
    Console.WriteLine($"  {item.Name} in group {item.GroupName}");
}

var reports = await stressRecords.GetReportListAsync(new TunnelCountryRockReportRequestDto { StartTime = start, EndTime = start.AddMinutes(20) });
// Other clients with records in this window also get reports, so only this run's client is
// printed.
foreach (var report in reports.Where(x => x.ClientId == client.Id))
{
    Console.WriteLine($"Stress report of {report.ClientName}, 10-minute averages:");
    foreach (var item in report.Items)
    {
        Console.WriteLine($"  {item.Time:HH:mm} {item.Value}");
    }
}

/// <summary>
/// DependsOn makes the factory load the application and EF Core modules, along with their own
/// dependencies, before this one.
/// </summary>
[DependsOn(typeof(TunnelCountryRockApplicationModule), typeof(TunnelCountryRockEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
}
