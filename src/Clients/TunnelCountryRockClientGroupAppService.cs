/*
 * Serves create, read, update, delete and list operations for client groups through the ABP
 * CrudAppService base, with each operation guarded by a permission name. Create and update share
 * one input DTO. One extra endpoint returns every group at once, unpaged, after the same
 * permission check the inherited list uses.
 */
using System;
using System.Dynamic;
using System.Threading.Tasks;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Clients;

public class TunnelCountryRockClientGroupAppService : CrudAppService
    <TunnelCountryRockClientGroup, TunnelCountryRockClientGroupDto, Guid, 
        PagedAndSortedResultRequestDto,
        CreateUpdateTunnelCountryRockClientGroupDto,
        CreateUpdateTunnelCountryRockClientGroupDto>,
    ITunnelCountryRockClientGroupAppService
{
    /// <summary>
    /// Get and GetList use the same permission name, so a caller who may read one group may also
    /// list them all.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockClientGroup";
    protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockClientGroup";
    protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockClientGroup.Create";
    protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockClientGroup.Update";
    protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockClientGroup.Delete";
    /// <summary>
    /// Held so GetAllListAsync can query the group repository directly.
    /// </summary>
    private readonly ITunnelCountryRockClientGroupRepository _repository;

    public TunnelCountryRockClientGroupAppService(ITunnelCountryRockClientGroupRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Unlike the inherited GetListAsync, this takes no paging or sorting input and loads the whole
    /// table. The permission check runs before the query, so a refused caller fails without
    /// touching the repository. An empty table yields an empty list.
    /// </summary>
    public async Task<ListResultDto<TunnelCountryRockClientGroupDto>> GetAllListAsync()
    {
        await CheckPolicyAsync(GetListPolicyName);
        var list = await _repository.GetListAsync().ConfigureAwait(false);
        return new ListResultDto<TunnelCountryRockClientGroupDto>(await MapToGetListOutputDtosAsync(list)
            .ConfigureAwait(false));
    }
}
