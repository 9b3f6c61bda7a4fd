/*
 * xUnit tests that take the client and record app services from TunnelCountryRockTestBase through
 * GetRequiredService and assert what later reads return. They cover list paging, sorting and
 * counts; updates and deletes; a stress client's GroupName; node lists filtered by ClientId;
 * refusal without permission; and not-found errors. Tests that assert empty or single-item lists
 * assume that every test starts with an empty store. The permission test switches the caller with
 * SignIn between calls, and each refusal is expected to come from the policy check before any data
 * is touched.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Xunit;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records;

namespace Zalvotia.Ics.TunnelCountryRock.Tests;

public class ClientAppServiceTests : TunnelCountryRockTestBase
{
    [Fact]
    public async Task ClientGroups_Crud_SortedPagedList_And_AllList()
    {
        var groups = GetRequiredService<ITunnelCountryRockClientGroupAppService>();
        var a = await groups.CreateAsync(new() { Name = "A" });
        var c = await groups.CreateAsync(new() { Name = "C" });
        await groups.CreateAsync(new() { Name = "B" });

        // Sorting by Name desc gives C, B, A; skipping one and taking two leaves B, A. TotalCount
        // is still 3, because the count is taken before Skip and Take.
        var page = await groups.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Name desc", SkipCount = 1, MaxResultCount = 2 });
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(new[] { "B", "A" }, page.Items.Select(x => x.Name));

        // After A is renamed D and C is deleted, the rows left are B and D.
        await groups.UpdateAsync(a.Id, new() { Name = "D" });
        Assert.Equal("D", (await groups.GetAsync(a.Id)).Name);
        await groups.DeleteAsync(c.Id);
        // Sorted here so that the assertion does not depend on the order GetAllListAsync returns.
        Assert.Equal(new[] { "B", "D" }, (await groups.GetAllListAsync()).Items.Select(x => x.Name).OrderBy(x => x));
    }

    [Fact]
    public async Task CrackClients_Crud()
    {
        var clients = GetRequiredService<ITunnelCountryRockCrackClientAppService>();
        var created = await clients.CreateAsync(new() { Name = "Crack 1" });
        await clients.UpdateAsync(created.Id, new() { Name = "Crack 2" });
        Assert.Equal("Crack 2", (await clients.GetAsync(created.Id)).Name);
        await clients.DeleteAsync(created.Id);
        // new() uses the defaults: SkipCount 0, MaxResultCount 10 and no Sorting, which makes the
        // list ordered by Id.
        Assert.Empty((await clients.GetListAsync(new())).Items);
    }

    [Fact]
    public async Task StressClients_Crud_FillGroupName_UnsetWhenGroupIsMissing()
    {
        var group = await GetRequiredService<ITunnelCountryRockClientGroupAppService>().CreateAsync(new() { Name = "Group" });
        var clients = GetRequiredService<ITunnelCountryRockStressClientAppService>();
        var created = await clients.CreateAsync(new() { Name = "Stress", GroupId = group.Id });
        // GroupName is expected from the group's Name both in the create result and in the list.
        Assert.Equal("Group", created.GroupName);
        Assert.Equal("Group", Assert.Single((await clients.GetListAsync(new())).Items).GroupName);

        // The random GroupId matches no group. The update is expected to succeed and leave
        // GroupName null rather than throw.
        await clients.UpdateAsync(created.Id, new() { Name = "Moved", GroupId = Guid.NewGuid() });
        var moved = await clients.GetAsync(created.Id);
        Assert.Equal(("Moved", null), (moved.Name, moved.GroupName));
        await clients.DeleteAsync(created.Id);
        Assert.Empty((await clients.GetListAsync(new())).Items);
    }

    [Fact]
    public async Task SubsideClients_Crud()
    {
        var clients = GetRequiredService<ITunnelCountryRockSubsideClientAppService>();
        var created = await clients.CreateAsync(new() { Name = "Subside 1" });
        await clients.UpdateAsync(created.Id, new() { Name = "Subside 2" });
        Assert.Equal("Subside 2", (await clients.GetAsync(created.Id)).Name);
        await clients.DeleteAsync(created.Id);
        Assert.Empty((await clients.GetListAsync(new())).Items);
    }

    [Fact]
    public async Task SubsideClientNodes_Crud_ListOnlyTheRequestedClientsNodes()
    {
        var nodes = GetRequiredService<ITunnelCountryRockSubsideClientNodeAppService>();
        var clientId = Guid.NewGuid();
        var first = await nodes.CreateAsync(new() { ClientId = clientId });
        // The second node belongs to another client, so the list for clientId must hold only the
        // first node.
        var second = await nodes.CreateAsync(new() { ClientId = Guid.NewGuid() });
        Assert.Equal(first.Id, Assert.Single((await nodes.GetListAsync(new() { ClientId = clientId })).Items).Id);

        // Moving the second node to clientId and deleting the first leaves the second as that
        // client's only node.
        await nodes.UpdateAsync(second.Id, new() { ClientId = clientId });
        await nodes.DeleteAsync(first.Id);
        Assert.Equal(second.Id, Assert.Single((await nodes.GetListAsync(new() { ClientId = clientId })).Items).Id);
        // A ClientId with no nodes gives an empty list.
        Assert.Empty((await nodes.GetListAsync(new() { ClientId = Guid.NewGuid() })).Items);
    }

    [Fact]
    public async Task Calls_WithoutTheirPermission_AreRefused()
    {
        var groups = GetRequiredService<ITunnelCountryRockClientGroupAppService>();
        // Grants only the base group name. The list is allowed, but Create checks a different
        // policy name and is refused.
        SignIn("TunnelCountryRock.TunnelCountryRockClientGroup");
        await groups.GetListAsync(new());
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => groups.CreateAsync(new() { Name = "Group" }));
        SignIn("TunnelCountryRock.TunnelCountryRockStressRecord");
        var stressRecords = GetRequiredService<ITunnelCountryRockStressRecordAppService>();
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => stressRecords.CreateAsync(new()));
        // A random id gives an authorization error rather than a not-found error, because the
        // CrudAppService base checks the policy before loading or deleting.
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => stressRecords.UpdateAsync(Guid.NewGuid(), new()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => stressRecords.DeleteAsync(Guid.NewGuid()));
        // With no names given, every call below, including the three report lists, is expected to
        // be refused.
        SignIn();
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => groups.GetListAsync(new()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => groups.GetAllListAsync());
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => stressRecords.GetReportListAsync(new()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => GetRequiredService<ITunnelCountryRockCrackRecordAppService>().GetReportListAsync(new()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => GetRequiredService<ITunnelCountryRockSubsideRecordAppService>().GetReportListAsync(new()));
    }

    [Fact]
    public async Task GetAsync_OfAnUnknownId_IsRefused()
    {
        var clients = GetRequiredService<ITunnelCountryRockStressClientAppService>();
        // The repository's GetAsync throws EntityNotFoundException when FindAsync finds no row,
        // and the test expects it to reach the caller.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => clients.GetAsync(Guid.NewGuid()));
    }
}
