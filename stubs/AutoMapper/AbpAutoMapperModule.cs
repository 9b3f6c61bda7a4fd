// Stand-in for Volo.Abp.AutoMapper (ABP is not served here): AutoMapper 14 as the object mapper of
// app services, with the maps of the profiles added with validate: true checked at start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
    public override void OnPreApplicationInitialization(ApplicationInitializationContext context)
    {
        var options = context.ServiceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
        if (options.ValidatingProfiles.Count > 0)
        {
            var configuration = (IGlobalConfiguration)context.ServiceProvider.GetRequiredService<IMapper>().ConfigurationProvider;
            options.ValidatingProfiles.ForEach(profile => configuration.AssertConfigurationIsValid(profile.FullName));
        }
    }
}

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = new();

    public List<Type> ValidatingProfiles { get; } = new();

    public void AddMaps<TModule>(bool validate = false)
    {
        var assembly = typeof(TModule).Assembly;
        Assemblies.Add(assembly);
        if (validate)
        {
            ValidatingProfiles.AddRange(assembly.GetTypes().Where(type => typeof(Profile).IsAssignableFrom(type) && !type.IsAbstract));
        }
    }
}

public static class AbpAutoMapperServiceCollectionExtensions
{
    /// <summary>Makes the maps of <see cref="AbpAutoMapperOptions"/> the object mapper of app services.</summary>
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        services.TryAddSingleton<IMapper>(provider => new MapperConfiguration(configuration =>
            configuration.AddMaps(provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies)).CreateMapper());
        return services;
    }
}
