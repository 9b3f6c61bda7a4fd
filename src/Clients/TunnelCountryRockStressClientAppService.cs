/*
 * Provides create, read, update, delete and paged listing for stress clients through the ABP
 * CrudAppService base, which checks the permission named by each policy property before the
 * matching operation. Each entity the base maps to a DTO goes through MapToGetOutputDtoAsync,
 * whether it is read alone or in a list. That method looks up the client group by the DTO's
 * GroupId and copies the group's name into GroupName. A page of n clients therefore costs n group
 * lookups.
 */
using AutoMapper;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;


namespace Zalvotia.Ics.TunnelCountryRock.Clients
{
    public class TunnelCountryRockStressClientAppService : CrudAppService<TunnelCountryRockStressClient, TunnelCountryRockStressClientDto, Guid, Volo.Abp.Application.Dtos.PagedAndSortedResultRequestDto, CreateTunnelCountryRockStressClientDto, UpdateTunnelCountryRockStressClientDto>,

                                ITunnelCountryRockStressClientAppService
    {
        private readonly ITunnelCountryRockStressClientRepository _repository;


        /// <summary>
        /// Get and GetList share one policy, so a caller who may read one client may also list
        /// them. Create, update and delete each need their own suffixed policy.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressClient";

        protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressClient";

        protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressClient.Create";

        protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressClient.Update";

        protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressClient.Delete";

        private readonly ITunnelCountryRockClientGroupRepository _clientGroupRepository;
        
        public TunnelCountryRockStressClientAppService(ITunnelCountryRockStressClientRepository repository, ITunnelCountryRockClientGroupRepository clientGroupRepository)
            : base(repository)
        { 
            _repository = repository;

            _clientGroupRepository = clientGroupRepository;

        }

        protected override async Task<TunnelCountryRockStressClientDto> MapToGetOutputDtoAsync(TunnelCountryRockStressClient entity)
        {
            // The base mapping runs first, so GroupId is already set on the DTO before the group
            // is looked up by it.
            var dto = await base.MapToGetOutputDtoAsync(entity).ConfigureAwait(false);

            var group = await _clientGroupRepository.FindAsync(x => x.Id == dto.GroupId).ConfigureAwait(false);

            // If no group has that id, GroupName stays as the base mapping left it, and the read
            // does not fail.
            if (group != null)
            {
                dto.GroupName = group.Name;
            }

            return dto;
        }

        protected override async Task<List<TunnelCountryRockStressClientDto>> MapToGetListOutputDtosAsync(List<TunnelCountryRockStressClient> entities)
        {
            var dtos = new List<TunnelCountryRockStressClientDto>();
            foreach (var entity in entities)
            {
                // Each entity is awaited in turn, so the output order matches the input order. An
                // empty list gives an empty result.
                dtos.Add(await MapToGetOutputDtoAsync(entity).ConfigureAwait(false));
            }

            return dtos;
        }

    }
}
