/*
 * EF Core repository for records. Before an insert is handed to the base repository, it stamps
 * creation times and links each child test data row to its record. It also finds a record by
 * serial number. Details queries go through an include helper that returns the query unchanged.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.Records;

public static class RoofBolterRecordEfCoreQueryableExtensions
{
    public static IQueryable<RoofBolterRecord> IncludeDetails(this IQueryable<RoofBolterRecord> queryable, bool include = true)
    {
        return queryable;
    }
}

public class RoofBolterRecordRepository : EfCoreRepository<IRoofBolterDbContext, RoofBolterRecord, Guid>, IRoofBolterRecordRepository
{
    public RoofBolterRecordRepository(IDbContextProvider<IRoofBolterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {

    }

    public override async Task<IQueryable<RoofBolterRecord>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }

    public override async Task<RoofBolterRecord> InsertAsync(RoofBolterRecord entity, bool autoSave = false, CancellationToken cancellationToken = default)
    {
        // Uses local time from DateTime.Now and overwrites any creation time the caller set.
        entity.CreationTime = DateTime.Now;
        // A null TestData collection would throw here before anything is inserted.
        foreach (var testData in entity.TestData)
        {
            // The parent's Id is copied as it stands, so the record needs its Id before this call
            // for the rows to link correctly.
            testData.RecordId = entity.Id;
            // Each row calls DateTime.Now on its own, so its time can differ slightly from the
            // record's.
            testData.CreationTime = DateTime.Now;
            // With true, ABP's TrySetId generates a Guid only for rows whose Id is still the
            // default, so Ids set by the caller are kept.
            EntityHelper.TrySetId(testData, () => GuidGenerator.Create(), true);
        }

        // The base insert adds the record together with the test data rows it holds in TestData.
        return await base.InsertAsync(entity, autoSave, cancellationToken);
    }

    public virtual async Task<RoofBolterRecord> GetBySerialNoAsync(string serialNo)
    {
        // No ordering is applied, so if several records share a serial number, which one comes
        // back is not fixed.
        var queryable = (await GetQueryableAsync()).Where(x => x.SerialNo == serialNo);
        // Returns null when no record matches.
        return await AsyncExecuter.FirstOrDefaultAsync(queryable);
    }
}
