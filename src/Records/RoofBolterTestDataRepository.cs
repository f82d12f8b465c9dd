/*
 * EF Core repository for test data rows. Its details query sends the base query through an include
 * helper that returns it unchanged, so rows are loaded the same way with or without details.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.Records;

public static class RoofBolterTestDataEfCoreQueryableExtensions
{
    /// <summary>
    /// The include flag has no effect, and the same query object comes back.
    /// </summary>
    public static IQueryable<RoofBolterTestData> IncludeDetails(this IQueryable<RoofBolterTestData> queryable, bool include = true)
    {
        return queryable;
    }
}

public class RoofBolterTestDataRepository : EfCoreRepository<IRoofBolterDbContext, RoofBolterTestData, Guid>, IRoofBolterTestDataRepository
{
    public RoofBolterTestDataRepository(IDbContextProvider<IRoofBolterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    public override async Task<IQueryable<RoofBolterTestData>> WithDetailsAsync()
    {
        // Makes details requests go through the helper, so they return only the rows' own columns.
        return (await GetQueryableAsync()).IncludeDetails();
    }
}
