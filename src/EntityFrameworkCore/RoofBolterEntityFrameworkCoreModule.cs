/*
 * Registers the EF Core context with ABP's dependency injection and binds each entity to the
 * repository class shown here. Anything that injects a repository for one of these entities then
 * gets that class's behavior.
 */
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.Uow;
using Zalvotia.Ics.RoofBolter.Infos;
using Zalvotia.Ics.RoofBolter.Records;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.RoofBolter.EntityFrameworkCore;

/// <summary>
/// Listing these modules makes ABP configure them before this module.
/// </summary>
[DependsOn(
    typeof(RoofBolterDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
)]
public class RoofBolterEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<RoofBolterDbContext>(options =>
            {
                // These bindings replace ABP's default generic repositories, so overrides such as
                // the record InsertAsync run for injected repositories.
                options.AddRepository<RoofBolterClient, RoofBolterClientRepository>();
                options.AddRepository<RoofBolterRecord, RoofBolterRecordRepository>();
                options.AddRepository<RoofBolterTestData, RoofBolterTestDataRepository>();   
                options.AddRepository<RoofBolterPhoto, RoofBolterPhotoRepository>();             
        });           
    }
}
