// Stand-in for the entities of Volo.Abp.Ddd.Domain, which is not served: only the members this module calls.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Domain.Entities;

public interface IEntity<TKey>
{
    TKey Id { get; set; }
}

public abstract class Entity<TKey> : IEntity<TKey>
{
    public TKey Id { get; set; }
}

public static class EntityHelper
{
    /// <summary>
    /// Sets a new id from idFactory; with keepSetId true, only where the Id is still the default.
    /// </summary>
    public static void TrySetId<TKey>(IEntity<TKey> entity, Func<TKey> idFactory, bool keepSetId)
    {
        if (!keepSetId || EqualityComparer<TKey>.Default.Equals(entity.Id, default))
        {
            entity.Id = idFactory();
        }
    }
}
