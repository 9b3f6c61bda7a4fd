/*
 * Serves create, read, update, delete and list operations for crack clients through the ABP
 * CrudAppService base. Creating and updating take separate input DTOs, and each operation is
 * guarded by its own permission name.
 */
using System;
using System.Dynamic;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Clients;

public class TunnelCountryRockCrackClientAppService : CrudAppService
    <TunnelCountryRockCrackClient, TunnelCountryRockCrackClientDto, Guid, PagedAndSortedResultRequestDto,
        CreateTunnelCountryRockCrackClientDto, UpdateTunnelCountryRockCrackClientDto>,
    ITunnelCountryRockCrackClientAppService
{
    /// <summary>
    /// Reading one client and listing clients share one permission name. Writes use names with a
    /// suffix.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackClient";
    protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackClient";
    protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackClient.Create";
    protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackClient.Update";
    protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackClient.Delete";
    /// <summary>
    /// Stored from the constructor, but no method in this class reads it.
    /// </summary>
    private readonly ITunnelCountryRockCrackClientRepository _repository;

    public TunnelCountryRockCrackClientAppService(ITunnelCountryRockCrackClientRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
}
