/*
 * Registers AutoMapper as the module's object mapper and adds every Profile in this assembly. With
 * validation on, a map that leaves a required member unmapped fails when the maps are configured,
 * not at first use.
 */
using Zalvotia.Ics.TunnelCountryRock.Localization;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.TunnelCountryRock;

[DependsOn(
    typeof(TunnelCountryRockDomainModule),
    typeof(TunnelCountryRockApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
)]
public class TunnelCountryRockApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<TunnelCountryRockApplicationModule>();

        Configure<AbpAutoMapperOptions>(options =>
        {
            options.AddMaps<TunnelCountryRockApplicationModule>(validate: true);
        });
    }
}
