/*
 * Provides create, read, update, delete and paged listing for subside clients with no behaviour
 * beyond the ABP CrudAppService base. The base maps entities to DTOs and checks the permission
 * named by each policy property before the matching operation.
 */
using AutoMapper;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using System;
using Volo.Abp.Application.Services;


namespace Zalvotia.Ics.TunnelCountryRock.Clients
{
    public class TunnelCountryRockSubsideClientAppService : CrudAppService<TunnelCountryRockSubsideClient, TunnelCountryRockSubsideClientDto, Guid, Volo.Abp.Application.Dtos.PagedAndSortedResultRequestDto, CreateTunnelCountryRockSubsideClientDto, UpdateTunnelCountryRockSubsideClientDto>,

                                ITunnelCountryRockSubsideClientAppService
    {
        private readonly ITunnelCountryRockSubsideClientRepository _repository;


        protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClient";

        /// <summary>
        /// Reading one client and listing them share one policy. Create, update and delete each
        /// need a separate suffixed policy.
        /// </summary>
        protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClient";

        protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClient.Create";

        protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClient.Update";

        protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClient.Delete";

        public TunnelCountryRockSubsideClientAppService(ITunnelCountryRockSubsideClientRepository repository)
            : base(repository)
        { 
            _repository = repository;

        }

    }
}
