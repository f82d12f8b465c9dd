// Stand-in for the EF Core repository of Volo.Abp.EntityFrameworkCore, which is not served: only the members this module calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Guids;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class AsyncQueryableExecuter
{
    public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable)
    {
        return queryable.FirstOrDefaultAsync();
    }
}

public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
    where TDbContext : IEfCoreDbContext
    where TEntity : class, IEntity<TKey>
{
    private readonly IDbContextProvider<TDbContext> _dbContextProvider;

    /// <summary>
    /// This stub always makes random ids with Guid.NewGuid; ABP resolves IGuidGenerator from
    /// services, and its default generator makes sequential Guids.
    /// </summary>
    public IGuidGenerator GuidGenerator { get; } = new SimpleGuidGenerator();

    public AsyncQueryableExecuter AsyncExecuter { get; } = new AsyncQueryableExecuter();

    protected EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
    {
        _dbContextProvider = dbContextProvider;
    }

    public Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return Task.FromResult<IQueryable<TEntity>>(_dbContextProvider.GetDbContext().Set<TEntity>());
    }

    public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
    {
        return GetQueryableAsync();
    }

    public virtual async Task<List<TEntity>> GetListAsync(bool includeDetails = false)
    {
        var queryable = includeDetails ? await WithDetailsAsync() : await GetQueryableAsync();
        return await queryable.ToListAsync();
    }

    public virtual async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
    {
        if (entity is IEntity<Guid> entityWithGuidId)
        {
            EntityHelper.TrySetId(entityWithGuidId, () => GuidGenerator.Create(), true);
        }
        var dbContext = _dbContextProvider.GetDbContext();
        var savedEntity = (await dbContext.Set<TEntity>().AddAsync(entity, cancellationToken)).Entity;
        if (autoSave)
        {
            await dbContext.SaveChangesAsync(cancellationToken);
        }
        return savedEntity;
    }
}
