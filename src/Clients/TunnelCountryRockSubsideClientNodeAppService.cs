/*
 * Provides create, read, update, delete and listing for subside client nodes through the ABP
 * CrudAppService base. Its list request type carries a ClientId. The only change from the base is
 * CreateFilteredQueryAsync, which the base list operation calls before it counts, sorts and pages.
 * Each page therefore holds only one client's nodes, and the total count covers that client alone.
 */
using AutoMapper;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;


namespace Zalvotia.Ics.TunnelCountryRock.Clients
{
    public class TunnelCountryRockSubsideClientNodeAppService : CrudAppService<TunnelCountryRockSubsideClientNode, TunnelCountryRockSubsideClientNodeDto, Guid, TunnelCountryRockSubsideClientNodePagedAndSortedResultRequestDto, CreateTunnelCountryRockSubsideClientNodeDto, UpdateTunnelCountryRockSubsideClientNodeDto>,

                                ITunnelCountryRockSubsideClientNodeAppService
    {
        private readonly ITunnelCountryRockSubsideClientNodeRepository _repository;


        protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClientNode";

        protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClientNode";

        protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClientNode.Create";

        protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClientNode.Update";

        protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideClientNode.Delete";

        public TunnelCountryRockSubsideClientNodeAppService(ITunnelCountryRockSubsideClientNodeRepository repository)
            : base(repository)
        { 
            _repository = repository;

        }

        protected override async Task<IQueryable<TunnelCountryRockSubsideClientNode>> CreateFilteredQueryAsync(TunnelCountryRockSubsideClientNodePagedAndSortedResultRequestDto input)
        {
            // The ClientId condition is added on top of the base filter, with no branch that skips
            // it. A client with no nodes gives an empty page and a total of zero.
            return (await base.CreateFilteredQueryAsync(input).ConfigureAwait(false)).Where(x => x.ClientId == input.ClientId);
        }
    }
}
