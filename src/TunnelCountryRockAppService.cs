/*
 * Base for this module's application services: it points localization at the module's resource and
 * object mapping at the application module's mapper context.
 */
using Zalvotia.Ics.TunnelCountryRock.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.TunnelCountryRock;

public abstract class TunnelCountryRockAppService : ApplicationService
{
    protected TunnelCountryRockAppService()
    {
        LocalizationResource = typeof(TunnelCountryRockResource);
        ObjectMapperContext = typeof(TunnelCountryRockApplicationModule);
    }
}
