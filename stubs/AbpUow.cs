// Stand-in for Volo.Abp.Uow, which is not served: the module imports the namespace and uses nothing from it.
namespace Volo.Abp.Uow;
