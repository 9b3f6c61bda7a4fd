/*
 * Repository contracts for the three record entities, each being IRepository over a Guid key with
 * nothing added.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public interface ITunnelCountryRockCrackRecordRepository : IRepository<TunnelCountryRockCrackRecord, Guid>
{
}

public interface ITunnelCountryRockStressRecordRepository : IRepository<TunnelCountryRockStressRecord, Guid>
{
}

public interface ITunnelCountryRockSubsideRecordRepository : IRepository<TunnelCountryRockSubsideRecord, Guid>
{
}
