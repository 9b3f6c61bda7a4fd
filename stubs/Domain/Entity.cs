// Stand-in for Volo.Abp.Ddd.Domain (ABP is not served here): the entity base and its not-found error.
using System;

namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; protected set; }
}

public class EntityNotFoundException : AbpException
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
    {
    }
}
