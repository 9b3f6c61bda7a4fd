/*
 * Data carriers for the client app services. Output DTOs derive from EntityDto<Guid> and so carry
 * the Id, while create and update inputs carry only the fields a caller may set. Stress clients
 * are the only clients with a GroupId, and subside client nodes point at their client by ClientId.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;

public class TunnelCountryRockClientGroupDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateUpdateTunnelCountryRockClientGroupDto
{
    public string Name { get; set; }
}

public class TunnelCountryRockCrackClientDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string GroupName { get; set; }
}

public class CreateTunnelCountryRockCrackClientDto
{
    public string Name { get; set; }
}

public class UpdateTunnelCountryRockCrackClientDto
{
    public string Name { get; set; }
}

public class TunnelCountryRockStressClientDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public Guid GroupId { get; set; }

    /// <summary>
    /// Has no counterpart on the entity. The tests expect it to be filled from the Name of the
    /// group with GroupId, and to be null when no group has that Id.
    /// </summary>
    public string GroupName { get; set; }
}

public class CreateTunnelCountryRockStressClientDto
{
    public string Name { get; set; }

    public Guid GroupId { get; set; }
}

public class UpdateTunnelCountryRockStressClientDto
{
    public string Name { get; set; }

    public Guid GroupId { get; set; }
}

public class TunnelCountryRockSubsideClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
}

public class CreateTunnelCountryRockSubsideClientDto
{
    public string Name { get; set; }
}

public class UpdateTunnelCountryRockSubsideClientDto
{
    public string Name { get; set; }
}

public class TunnelCountryRockSubsideClientNodeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
}

public class CreateTunnelCountryRockSubsideClientNodeDto
{
    public Guid ClientId { get; set; }
}

public class UpdateTunnelCountryRockSubsideClientNodeDto
{
    public Guid ClientId { get; set; }
}

public class TunnelCountryRockSubsideClientNodePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    /// <summary>
    /// Adds a ClientId to the paging and sorting fields. The tests expect a node list to hold only
    /// the nodes of this client.
    /// </summary>
    public Guid ClientId { get; set; }
}
