/*
 * Console example that starts the ABP host from the example module and creates the database schema
 * if it is missing. It saves one record with the requested number of blank test rows in a single
 * save, then reads the record back by serial number in a second scope and prints it with the rows
 * linked to it.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Zalvotia.Ics.RoofBolter.EntityFrameworkCore;
using Zalvotia.Ics.RoofBolter.Records;

namespace Zalvotia.Ics.RoofBolter.Example;

public static class Program
{
    // Arguments: the serial number and the number of test rows of the record to save.
    public static async Task Main(string[] args)
    {
        using var application = await AbpApplicationFactory.CreateAsync<RoofBolterExampleModule>(options =>
            options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();

        using (var scope = application.ServiceProvider.CreateScope())
        {
            await scope.ServiceProvider.GetRequiredService<RoofBolterDbContext>().Database.EnsureCreatedAsync();
            var record = new RoofBolterRecord { SerialNo = args[0] };
            var rowCount = int.Parse(args[1]);
            for (var i = 0; i < rowCount; i++)
            {
                record.TestData.Add(new RoofBolterTestData());
            }
            // autoSave commits at once, so the record and its rows are in the database before this
            // scope and its context are disposed.
            await scope.ServiceProvider.GetRequiredService<IRoofBolterRecordRepository>().InsertAsync(record, autoSave: true);
        }

        // A new scope gets a new context, so what follows is read from the database rather than
        // from tracked entities.
        using (var scope = application.ServiceProvider.CreateScope())
        {
            var record = await scope.ServiceProvider.GetRequiredService<IRoofBolterRecordRepository>().GetBySerialNoAsync(args[0]);
            Console.WriteLine($"Record {record.SerialNo}: {record.Id}, created {record.CreationTime}");
            foreach (var row in await scope.ServiceProvider.GetRequiredService<IRoofBolterTestDataRepository>().GetListAsync())
            {
                // The list holds every stored row of every record, so only rows pointing at this
                // record are printed.
                if (row.RecordId == record.Id)
                {
                    Console.WriteLine($"  Test data {row.Id}: record {row.RecordId}, created {row.CreationTime}");
                }
            }
        }
        await application.ShutdownAsync();
    }
}
