/*
 * EF Core repositories, one for each client and record entity. Each class is empty: it takes the
 * context through a primary constructor and hands it to EfCoreRepository, which does all the
 * querying and saving. Each class also implements the matching repository interface, so a service
 * that asks for that interface gets it. Repositories resolved in one scope share the scope's
 * single context, so a change saved through one repository is seen by later queries through
 * another.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records;

namespace Zalvotia.Ics.TunnelCountryRock.EntityFrameworkCore;

/// <summary>
/// The primary constructor parameter only feeds the base constructor, which keeps the context in
/// its DbContext property.
/// </summary>
public class TunnelCountryRockClientGroupRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockClientGroup, Guid>(dbContext),
        ITunnelCountryRockClientGroupRepository;

public class TunnelCountryRockCrackClientRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockCrackClient, Guid>(dbContext),
        ITunnelCountryRockCrackClientRepository;

public class TunnelCountryRockStressClientRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockStressClient, Guid>(dbContext),
        ITunnelCountryRockStressClientRepository;

public class TunnelCountryRockSubsideClientRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockSubsideClient, Guid>(dbContext),
        ITunnelCountryRockSubsideClientRepository;

public class TunnelCountryRockSubsideClientNodeRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockSubsideClientNode, Guid>(dbContext),
        ITunnelCountryRockSubsideClientNodeRepository;

public class TunnelCountryRockCrackRecordRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockCrackRecord, Guid>(dbContext),
        ITunnelCountryRockCrackRecordRepository;

public class TunnelCountryRockStressRecordRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockStressRecord, Guid>(dbContext),
        ITunnelCountryRockStressRecordRepository;

public class TunnelCountryRockSubsideRecordRepository(TunnelCountryRockDbContext dbContext)
    : EfCoreRepository<TunnelCountryRockDbContext, TunnelCountryRockSubsideRecord, Guid>(dbContext),
        ITunnelCountryRockSubsideRecordRepository;
