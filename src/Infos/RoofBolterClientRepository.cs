/*
 * EF Core repository for clients. Its details query sends the base query through an include helper
 * that adds no related data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.Infos;

public static class RoofBolterClientEfCoreQueryableExtensions
{
    /// <summary>
    /// Returns the query unchanged for either value of include, so a details query returns the same
    /// rows as a plain query.
    /// </summary>
    public static IQueryable<RoofBolterClient> IncludeDetails(this IQueryable<RoofBolterClient> queryable, bool include = true)
    {
        return queryable;
    }
}

public class RoofBolterClientRepository : EfCoreRepository<IRoofBolterDbContext, RoofBolterClient, Guid>, IRoofBolterClientRepository
{
    public RoofBolterClientRepository(IDbContextProvider<IRoofBolterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    /// <summary>
    /// Overrides ABP's details query so that details loading goes through the helper above.
    /// </summary>
    public override async Task<IQueryable<RoofBolterClient>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}
