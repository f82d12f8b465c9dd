// Stand-in for Volo.Abp.EntityFrameworkCore, which is not served: only the members this module calls, with EF Core doing the work.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
    DbSet<TEntity> Set<TEntity>() where TEntity : class;

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}

public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
    where TDbContext : DbContext
{
    protected AbpDbContext(DbContextOptions<TDbContext> options)
        : base(options)
    {
    }
}

public interface IDbContextProvider<TDbContext>
{
    TDbContext GetDbContext();
}

// Gives the context of the scope that resolved the provider.
public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
{
    private readonly IServiceProvider _serviceProvider;

    public DbContextProvider(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public TDbContext GetDbContext()
    {
        // ABP takes the context from the current unit of work instead; this stub needs none.
        return _serviceProvider.GetRequiredService<TDbContext>();
    }
}

public class AbpEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
    }
}

// The host sets the database provider here, handed the context's connection string.
public class AbpDbContextOptions
{
    public Action<DbContextOptionsBuilder, string> ConfigureAction { get; private set; }

    public void Configure(Action<DbContextOptionsBuilder, string> configureAction)
    {
        ConfigureAction = configureAction;
    }
}

public class AbpDbContextRegistrationOptions
{
    public IServiceCollection Services { get; init; }

    public void AddRepository<TEntity, TRepository>()
        where TEntity : class, IEntity<Guid>
    {
        foreach (var serviceType in typeof(TRepository).GetInterfaces().Where(typeof(IRepository<TEntity, Guid>).IsAssignableFrom))
        {
            Services.AddTransient(serviceType, typeof(TRepository));
        }
    }
}

public static class AbpEfCoreServiceCollectionExtensions
{
    public static void AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<AbpDbContextRegistrationOptions> optionsBuilder)
        where TDbContext : DbContext, IEfCoreDbContext
    {
        // The connection string is read straight from configuration under the attribute's name,
        // with no fallback; ABP resolves it through its connection string resolver, which falls
        // back to the Default string.
        var connectionStringName = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>().Name;
        services.AddDbContext<TDbContext>((serviceProvider, builder) =>
            serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.ConfigureAction(
                builder, serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString(connectionStringName)));
        foreach (var contextType in typeof(TDbContext).GetInterfaces().Where(typeof(IEfCoreDbContext).IsAssignableFrom))
        {
            services.AddScoped(contextType, serviceProvider => serviceProvider.GetRequiredService<TDbContext>());
        }
        optionsBuilder(new AbpDbContextRegistrationOptions { Services = services });
    }
}
