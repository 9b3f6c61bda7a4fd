// Stand-in for Volo.Abp.EntityFrameworkCore (ABP is not served here): a repository on a real EF Core
// DbContext that saves each change at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Linq;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : DbContext
    where TEntity : Entity<TKey>
{
    public EfCoreRepository(TDbContext dbContext)
    {
        DbContext = dbContext;
    }

    protected TDbContext DbContext { get; }

    protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

    public IAsyncQueryableExecuter AsyncExecuter { get; } = new EfCoreAsyncQueryableExecuter();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

    public Task<List<TEntity>> GetListAsync() => DbSet.ToListAsync();

    /// <summary>
    /// Returns the first of several matches, whereas ABP's FindAsync uses SingleOrDefaultAsync and
    /// throws when more than one entity matches.
    /// </summary>
    public Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.FirstOrDefaultAsync(predicate);

    public async Task<TEntity> GetAsync(TKey id)
    {
        return await DbSet.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbSet.Add(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbSet.Update(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task DeleteAsync(TKey id)
    {
        var entity = await DbSet.FindAsync(id);
        if (entity != null)
        {
            DbSet.Remove(entity);
            await DbContext.SaveChangesAsync();
        }
    }
}

public class EfCoreAsyncQueryableExecuter : IAsyncQueryableExecuter
{
    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => EntityFrameworkQueryableExtensions.ToListAsync(queryable);

    public Task<int> CountAsync<T>(IQueryable<T> queryable) => EntityFrameworkQueryableExtensions.CountAsync(queryable);
}
