/*
 * Concrete EF Core context behind the repository-facing interface. Its model is built in two
 * steps: ABP's base setup first, then this module's table mappings.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.RoofBolter.Infos;
using Zalvotia.Ics.RoofBolter.Records;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.Modeling;
using Volo.Abp.Guids;

namespace Zalvotia.Ics.RoofBolter.EntityFrameworkCore;

[ConnectionStringName("RoofBolter")]
public class RoofBolterDbContext : AbpDbContext<RoofBolterDbContext>, IRoofBolterDbContext
{
    public DbSet<RoofBolterClient> RoofBolterClients { get; set; }
    public DbSet<RoofBolterRecord> RoofBolterRecords { get; set; }
    public DbSet<RoofBolterTestData> RoofBolterTestDatas { get; set; }
    public DbSet<RoofBolterPhoto> RoofBolterPhotos { get; set; }

    public RoofBolterDbContext(DbContextOptions<RoofBolterDbContext> options)
        : base(options)
    {

    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call runs first, so anything ConfigureRoofBolter sets for an entity is applied
        // after it and can override it.
        base.OnModelCreating(builder);

        builder.ConfigureRoofBolter();
    }
}
