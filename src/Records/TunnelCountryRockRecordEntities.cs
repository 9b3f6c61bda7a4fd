/*
 * Persisted readings, each tied to its client only by a plain ClientId with no navigation. EF Core
 * therefore creates no foreign key, and deleting a client does not delete its records.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public class TunnelCountryRockCrackRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double L { get; set; }
}

public class TunnelCountryRockStressRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double Value { get; set; }
}

public class TunnelCountryRockSubsideRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double Value { get; set; }
}
