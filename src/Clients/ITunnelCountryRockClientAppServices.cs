/*
 * Contracts for the client app services. Each one is an ICrudAppService over Guid keys, whose type
 * arguments give, in order, the output DTO, the list request, the create input and the update
 * input. Groups use one DTO for both create and update. Subside client nodes take their own list
 * request so that a ClientId can narrow the list.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock.Clients;

public interface ITunnelCountryRockClientGroupAppService : ICrudAppService<TunnelCountryRockClientGroupDto, Guid,
    PagedAndSortedResultRequestDto, CreateUpdateTunnelCountryRockClientGroupDto, CreateUpdateTunnelCountryRockClientGroupDto>
{
    /// <summary>
    /// Returns every group in a ListResultDto, with no paging and no TotalCount. The tests expect
    /// it to be refused when no permission is granted.
    /// </summary>
    Task<ListResultDto<TunnelCountryRockClientGroupDto>> GetAllListAsync();
}

public interface ITunnelCountryRockCrackClientAppService : ICrudAppService<TunnelCountryRockCrackClientDto, Guid,
    PagedAndSortedResultRequestDto, CreateTunnelCountryRockCrackClientDto, UpdateTunnelCountryRockCrackClientDto>
{
}

public interface ITunnelCountryRockStressClientAppService : ICrudAppService<TunnelCountryRockStressClientDto, Guid,
    PagedAndSortedResultRequestDto, CreateTunnelCountryRockStressClientDto, UpdateTunnelCountryRockStressClientDto>
{
}

public interface ITunnelCountryRockSubsideClientAppService : ICrudAppService<TunnelCountryRockSubsideClientDto, Guid,
    PagedAndSortedResultRequestDto, CreateTunnelCountryRockSubsideClientDto, UpdateTunnelCountryRockSubsideClientDto>
{
}

public interface ITunnelCountryRockSubsideClientNodeAppService : ICrudAppService<TunnelCountryRockSubsideClientNodeDto, Guid,
    TunnelCountryRockSubsideClientNodePagedAndSortedResultRequestDto, CreateTunnelCountryRockSubsideClientNodeDto,
    UpdateTunnelCountryRockSubsideClientNodeDto>
{
}
