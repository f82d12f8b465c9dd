/*
 * Host module for the example and the tests: it depends on the roof bolter EF Core module and
 * makes each context registered through AddAbpDbContext use SQLite with its connection string.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;

namespace Zalvotia.Ics.RoofBolter.Example;

[DependsOn(typeof(RoofBolterEntityFrameworkCoreModule))]
public class RoofBolterExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.Configure((builder, connectionString) => builder.UseSqlite(connectionString)));
    }
}
