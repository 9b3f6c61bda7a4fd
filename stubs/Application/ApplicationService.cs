// Stand-in for Volo.Abp.Ddd.Application (ABP is not served here): the app service base classes.
// Sign-in is a stand-in too: a caller is granted a policy name when the current principal holds
// a "Permission" claim of that name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : IApplicationService
{
    /// <summary>Handed in by AbpDddApplicationModule's registrar, as nothing injects properties.</summary>
    public IServiceProvider ServiceProvider { get; set; }

    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }

    /// <summary>
    /// Resolves AutoMapper's IMapper directly and never reads ObjectMapperContext. In ABP,
    /// ObjectMapper is an IObjectMapper selected by that context.
    /// </summary>
    protected IMapper ObjectMapper => ServiceProvider.GetRequiredService<IMapper>();

    protected virtual Task CheckPolicyAsync(string policyName)
    {
        // Skips the check only for a null name, so an empty name is still looked up as a claim.
        // ABP skips the check for both null and empty names.
        if (policyName != null && !(Thread.CurrentPrincipal is ClaimsPrincipal principal && principal.HasClaim("Permission", policyName)))
        {
            throw new AbpAuthorizationException($"Authorization failed: {policyName} is not granted.");
        }

        return Task.CompletedTask;
    }
}

public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>
    : ApplicationService, IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected ReadOnlyAppService(IRepository<TEntity, TKey> repository)
    {
        Repository = repository;
    }

    protected IRepository<TEntity, TKey> Repository { get; }

    protected virtual string GetPolicyName { get; set; }

    protected virtual string GetListPolicyName { get; set; }

    public virtual async Task<TEntityDto> GetAsync(TKey id)
    {
        await CheckPolicyAsync(GetPolicyName);
        return await MapToGetOutputDtoAsync(await Repository.GetAsync(id));
    }

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        await CheckPolicyAsync(GetListPolicyName);
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await Repository.AsyncExecuter.CountAsync(query);
        query = query.OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? "Id" : input.Sorting)
            .Skip(input.SkipCount).Take(input.MaxResultCount);
        var entities = await Repository.AsyncExecuter.ToListAsync(query);
        return new PagedResultDto<TEntityDto>(totalCount, await MapToGetListOutputDtosAsync(entities));
    }

    protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return Repository.GetQueryableAsync();
    }

    protected virtual Task<TEntityDto> MapToGetOutputDtoAsync(TEntity entity)
    {
        return Task.FromResult(ObjectMapper.Map<TEntity, TEntityDto>(entity));
    }

    protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities)
    {
        return Task.FromResult(ObjectMapper.Map<List<TEntity>, List<TEntityDto>>(entities));
    }
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>,
        ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected CrudAppService(IRepository<TEntity, TKey> repository) : base(repository)
    {
    }

    protected virtual string CreatePolicyName { get; set; }

    protected virtual string UpdatePolicyName { get; set; }

    protected virtual string DeletePolicyName { get; set; }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        // Inserts the Id exactly as mapped. ABP first gives an empty Guid Id a new value from its
        // GuidGenerator.
        var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = await Repository.GetAsync(id);
        if (input is EntityDto<TKey> entityDto)
        {
            entityDto.Id = id; // the entity keeps its Id
        }

        ObjectMapper.Map(input, entity);
        return await MapToGetOutputDtoAsync(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        await Repository.DeleteAsync(id);
    }
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput>
    : CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TEntityDto, TEntityDto>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected CrudAppService(IRepository<TEntity, TKey> repository) : base(repository)
    {
    }
}
