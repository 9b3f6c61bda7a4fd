/*
 * An ABP module with no dependencies and no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.TunnelCountryRock;

public class TunnelCountryRockApplicationContractsModule : AbpModule
{
}
