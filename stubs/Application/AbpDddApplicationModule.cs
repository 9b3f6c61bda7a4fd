// Stand-in for Volo.Abp.Ddd.Application (ABP is not served here): its module. Without Autofac nothing
// injects properties, so a conventional registrar creates each app service and hands it the services.
using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddConventionalRegistrar(new ApplicationServiceConventionalRegistrar());
    }
}

public class ApplicationServiceConventionalRegistrar : ConventionalRegistrarBase
{
    public override void AddType(IServiceCollection services, Type type)
    {
        if (type.IsAbstract || !typeof(ApplicationService).IsAssignableFrom(type))
        {
            return;
        }

        foreach (var serviceType in ExposedServiceExplorer.GetExposedServices(type))
        {
            services.AddTransient(serviceType, provider =>
            {
                var service = (ApplicationService)ActivatorUtilities.CreateInstance(provider, type);
                service.ServiceProvider = provider;
                return service;
            });
        }
    }
}
