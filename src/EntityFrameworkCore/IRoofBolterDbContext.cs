/*
 * Declares the database context contract that repositories depend on, with one set for each of the
 * four stored entity types.
 */
using Zalvotia.Ics.RoofBolter.Infos;
using Zalvotia.Ics.RoofBolter.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.EntityFrameworkCore;

/// <summary>
/// This attribute selects the named connection string "RoofBolter" and matches the one on the
/// concrete context.
/// </summary>
[ConnectionStringName("RoofBolter")]
public interface IRoofBolterDbContext : IEfCoreDbContext
{
    DbSet<RoofBolterClient> RoofBolterClients { get; set; }
    DbSet<RoofBolterRecord> RoofBolterRecords { get; set; }
    DbSet<RoofBolterTestData> RoofBolterTestDatas { get; set; }
    DbSet<RoofBolterPhoto> RoofBolterPhotos { get; set; }
}
