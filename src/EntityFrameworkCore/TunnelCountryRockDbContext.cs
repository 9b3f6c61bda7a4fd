/*
 * EF Core context with one DbSet for each client and record entity. With no OnModelCreating, every
 * entity is mapped by convention: Id becomes the key, and the ClientId and GroupId columns get no
 * foreign keys. The EF Core module registers the context for SQLite and creates its tables at
 * start.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records;

namespace Zalvotia.Ics.TunnelCountryRock.EntityFrameworkCore;

public class TunnelCountryRockDbContext : DbContext
{
    /// <summary>
    /// AddDbContext passes the configured SQLite options in through this constructor.
    /// </summary>
    public TunnelCountryRockDbContext(DbContextOptions<TunnelCountryRockDbContext> options) : base(options)
    {
    }

    public DbSet<TunnelCountryRockClientGroup> TunnelCountryRockClientGroups { get; set; }

    public DbSet<TunnelCountryRockCrackClient> TunnelCountryRockCrackClients { get; set; }

    public DbSet<TunnelCountryRockStressClient> TunnelCountryRockStressClients { get; set; }

    public DbSet<TunnelCountryRockSubsideClient> TunnelCountryRockSubsideClients { get; set; }

    public DbSet<TunnelCountryRockSubsideClientNode> TunnelCountryRockSubsideClientNodes { get; set; }

    public DbSet<TunnelCountryRockCrackRecord> TunnelCountryRockCrackRecords { get; set; }

    public DbSet<TunnelCountryRockStressRecord> TunnelCountryRockStressRecords { get; set; }

    public DbSet<TunnelCountryRockSubsideRecord> TunnelCountryRockSubsideRecords { get; set; }
}
