/*
 * xUnit tests of the module as wired up by the example host. They check service registration, the
 * mapped model, and saving and reading entities through the repositories. Before each test, the
 * constructor builds and initializes the host and creates the schema; Dispose shuts the host down
 * and then deletes the database file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Xunit;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Zalvotia.Ics.RoofBolter.Example;
using Zalvotia.Ics.RoofBolter.Infos;
using Zalvotia.Ics.RoofBolter.Records;

namespace Zalvotia.Ics.RoofBolter.Tests;

// Each test starts the example's host on a database file of its own.
public class RoofBolterModuleTests : IDisposable
{
    private readonly string _databaseFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    public RoofBolterModuleTests()
    {
        _application = AbpApplicationFactory.Create<RoofBolterExampleModule>(options =>
        {
            options.Configuration.BasePath = AppContext.BaseDirectory;
            // This sets ConnectionStrings:RoofBolter, the key the context's connection string is
            // read from, as the test of the connection string confirms.
            options.Configuration.CommandLineArgs = new[] { $"--ConnectionStrings:RoofBolter=Data Source={_databaseFile}" };
        });
        _application.Initialize();
        // EnsureCreated builds the tables from the model without migrations, and it must run
        // before any test inserts.
        Resolve<RoofBolterDbContext>().Database.EnsureCreated();
    }

    public void Dispose()
    {
        _application.Dispose();
        File.Delete(_databaseFile);
    }

    // Each call resolves in a new scope, so what it reads comes from the database.
    private T Resolve<T>()
    {
        return _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();
    }

    /// <summary>
    /// AddRepository registers the class under each of its interfaces that is assignable to
    /// IRepository&lt;TEntity, Guid&gt;, so both the custom interface and the generic one must give
    /// the concrete type.
    /// </summary>
    private void AssertRepository<TEntity, TRepositoryInterface, TRepository>()
        where TEntity : class, IEntity<Guid>
    {
        Assert.IsType<TRepository>(Resolve<TRepositoryInterface>());
        Assert.IsType<TRepository>(Resolve<IRepository<TEntity, Guid>>());
    }

    [Fact]
    public void Start_ResolvesContextAndCustomRepositories()
    {
        var services = _application.ServiceProvider.CreateScope().ServiceProvider;
        var dbContext = services.GetRequiredService<RoofBolterDbContext>();
        // The interface is a scoped forward to the concrete context, so it gives the same instance
        // and not a second context.
        Assert.Same(dbContext, services.GetRequiredService<IRoofBolterDbContext>());
        Assert.Equal($"Data Source={_databaseFile}", dbContext.Database.GetConnectionString());
        AssertRepository<RoofBolterClient, IRoofBolterClientRepository, RoofBolterClientRepository>();
        AssertRepository<RoofBolterRecord, IRoofBolterRecordRepository, RoofBolterRecordRepository>();
        AssertRepository<RoofBolterTestData, IRoofBolterTestDataRepository, RoofBolterTestDataRepository>();
        AssertRepository<RoofBolterPhoto, IRoofBolterPhotoRepository, RoofBolterPhotoRepository>();
    }

    [Fact]
    public void Schema_MapsPrefixedTablesAndOneRecordLink()
    {
        // The design-time model is used because it keeps annotations such as table comments, which
        // the runtime model may leave out.
        var model = Resolve<RoofBolterDbContext>().GetService<IDesignTimeModel>().Model;
        var tables = new[] { "RoofBolterClients", "RoofBolterPhotos", "RoofBolterRecords", "RoofBolterTestDatas" };
        // The names are compared sorted; with the default empty prefix, the expected names are,
        // for example, RoofBolterRecords, unchanged.
        Assert.Equal(tables.Select(t => RoofBolterDbProperties.DbTablePrefix + t), model.GetEntityTypes().Select(e => e.GetTableName()).Order());
        // DbSchema defaults to null, so by default every table is expected to have no schema.
        Assert.All(model.GetEntityTypes(), e => Assert.Equal(RoofBolterDbProperties.DbSchema, e.GetSchema()));
        var testData = model.FindEntityType(typeof(RoofBolterTestData));
        Assert.Equal("试验数据数组", testData.GetComment());
        // No shadow foreign key may appear, so the record's TestData collection must be linked
        // through RecordId.
        Assert.Equal(new[] { "CreationTime", "Id", "RecordId" }, testData.GetProperties().Select(p => p.Name).Order());
    }

    [Fact]
    public async Task InsertRecord_SavesRowsLinkedToRecordInOneSave()
    {
        var presetId = Guid.NewGuid();
        // One row carries a preset Id that must survive the save; the other starts at Guid.Empty
        // and must come back with a non-empty Id.
        var record = new RoofBolterRecord { SerialNo = "SN-1", TestData = { new RoofBolterTestData { Id = presetId }, new RoofBolterTestData() } };
        var repository = Resolve<IRoofBolterRecordRepository>();
        await repository.InsertAsync(record, autoSave: true);
        await repository.InsertAsync(new RoofBolterRecord { SerialNo = "SN-2" }, autoSave: true);

        var records = await Resolve<IRoofBolterRecordRepository>().GetListAsync();
        Assert.Equal(new[] { "SN-1", "SN-2" }, records.Select(r => r.SerialNo).Order());
        // The test never sets CreationTime, so a non-default value shows it is filled during the
        // save.
        Assert.Contains(records, r => r.Id == record.Id && r.CreationTime != default);
        var rows = await Resolve<IRoofBolterTestDataRepository>().GetListAsync();
        Assert.Equal(2, rows.Count);
        Assert.All(rows, row => Assert.True(row.RecordId == record.Id && row.CreationTime != default && row.Id != Guid.Empty));
        Assert.Contains(rows, row => row.Id == presetId);
    }

    [Fact]
    public async Task GetBySerialNo_GivesExactMatchOrNull()
    {
        var repository = Resolve<IRoofBolterRecordRepository>();
        // SN-10 and SN-1 share a prefix, so a prefix or substring match for SN-1 would find two
        // records; only a whole-string comparison passes.
        foreach (var serialNo in new[] { "SN-10", "SN-1", "SN-2" })
        {
            await repository.InsertAsync(new RoofBolterRecord { SerialNo = serialNo }, autoSave: true);
        }

        Assert.Equal("SN-1", (await Resolve<IRoofBolterRecordRepository>().GetBySerialNoAsync("SN-1")).SerialNo);
        Assert.Null(await Resolve<IRoofBolterRecordRepository>().GetBySerialNoAsync("SN-3"));
    }

    [Fact]
    public async Task ClientsPhotosAndTestRows_AreReadBackWithAndWithoutDetails()
    {
        var record = new RoofBolterRecord { SerialNo = "SN-1" };
        await Resolve<IRoofBolterRecordRepository>().InsertAsync(record, autoSave: true);
        await InsertAndReadBackAsync<RoofBolterClient, IRoofBolterClientRepository>(new RoofBolterClient());
        await InsertAndReadBackAsync<RoofBolterPhoto, IRoofBolterPhotoRepository>(new RoofBolterPhoto());
        await InsertAndReadBackAsync<RoofBolterTestData, IRoofBolterTestDataRepository>(new RoofBolterTestData { RecordId = record.Id });
    }

    private async Task InsertAndReadBackAsync<TEntity, TRepository>(TEntity entity)
        where TEntity : class, IEntity<Guid>
        where TRepository : IRepository<TEntity, Guid>
    {
        await Resolve<TRepository>().InsertAsync(entity, autoSave: true);
        // Each entity type starts empty in this test's own database, so Single checks that exactly
        // the inserted entity comes back, both with and without details.
        Assert.Equal(entity.Id, Assert.Single(await Resolve<TRepository>().GetListAsync()).Id);
        Assert.Equal(entity.Id, Assert.Single(await Resolve<TRepository>().GetListAsync(includeDetails: true)).Id);
    }
}
