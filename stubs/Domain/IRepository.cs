// Stand-in for Volo.Abp.Ddd.Domain (ABP is not served here): the repository and its async query executer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Linq
{
    public interface IAsyncQueryableExecuter
    {
        Task<List<T>> ToListAsync<T>(IQueryable<T> queryable);

        Task<int> CountAsync<T>(IQueryable<T> queryable);
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
    {
        Linq.IAsyncQueryableExecuter AsyncExecuter { get; }

        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<List<TEntity>> GetListAsync();

        Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate);

        /// <summary>Throws <see cref="EntityNotFoundException"/> for an unknown id.</summary>
        Task<TEntity> GetAsync(TKey id);

        Task<TEntity> InsertAsync(TEntity entity);

        Task<TEntity> UpdateAsync(TEntity entity);

        Task DeleteAsync(TKey id);
    }
}
