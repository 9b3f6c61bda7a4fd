/*
 * Repository contracts, one for each client entity, each being IRepository over a Guid key with
 * nothing added. The EF Core repository classes implement them.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Clients;

public interface ITunnelCountryRockClientGroupRepository : IRepository<TunnelCountryRockClientGroup, Guid>
{
}

public interface ITunnelCountryRockCrackClientRepository : IRepository<TunnelCountryRockCrackClient, Guid>
{
}

public interface ITunnelCountryRockStressClientRepository : IRepository<TunnelCountryRockStressClient, Guid>
{
}

public interface ITunnelCountryRockSubsideClientRepository : IRepository<TunnelCountryRockSubsideClient, Guid>
{
}

public interface ITunnelCountryRockSubsideClientNodeRepository : IRepository<TunnelCountryRockSubsideClientNode, Guid>
{
}
