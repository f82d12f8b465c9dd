/*
 * EF Core repository for photos. Its details query sends the base query through an include helper
 * that returns it unchanged, so asking for details loads nothing extra.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.Records;

public static class RoofBolterPhotoEfCoreQueryableExtensions
{
    /// <summary>
    /// Ignores include and returns the same query, so no related entities are eagerly loaded.
    /// </summary>
    public static IQueryable<RoofBolterPhoto> IncludeDetails(this IQueryable<RoofBolterPhoto> queryable, bool include = true)
    {
        return queryable;
    }
}

public class RoofBolterPhotoRepository : EfCoreRepository<IRoofBolterDbContext, RoofBolterPhoto, Guid>, IRoofBolterPhotoRepository
{
    public RoofBolterPhotoRepository(IDbContextProvider<IRoofBolterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    /// <summary>
    /// Any details call such as a get with details included resolves to this unchanged query.
    /// </summary>
    public override async Task<IQueryable<RoofBolterPhoto>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}
