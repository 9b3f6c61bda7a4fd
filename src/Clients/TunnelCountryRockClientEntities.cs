/*
 * Persisted client entities with Guid keys. GroupId and ClientId are plain Guid values with no
 * navigation, so EF Core convention builds no foreign key and nothing checks that the group or
 * client exists.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.TunnelCountryRock.Clients;

public class TunnelCountryRockClientGroup : Entity<Guid>
{
    public string Name { get; set; }
}

public class TunnelCountryRockCrackClient : Entity<Guid>
{
    public string Name { get; set; }
}

public class TunnelCountryRockStressClient : Entity<Guid>
{
    public string Name { get; set; }

    public Guid GroupId { get; set; }
}

public class TunnelCountryRockSubsideClient : Entity<Guid>
{
    public string Name { get; set; }
}

public class TunnelCountryRockSubsideClientNode : Entity<Guid>
{
    public Guid ClientId { get; set; }
}
