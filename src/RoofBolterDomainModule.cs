/*
 * ABP module with no dependencies or service registrations of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.RoofBolter;

public class RoofBolterDomainModule : AbpModule
{
}
