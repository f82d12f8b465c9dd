/*
 * Maps each of the four entities to its own table in one schema and applies ABP's conventional
 * setup to their inherited properties. Each table name is a shared prefix plus a fixed suffix.
 * Records own a one-to-many link to their test data through a RecordId foreign key.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Zalvotia.Ics.RoofBolter.Infos;
using Zalvotia.Ics.RoofBolter.Records;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.RoofBolter.EntityFrameworkCore;

public static class RoofBolterDbContextModelCreatingExtensions
{
    public static void ConfigureRoofBolter(this ModelBuilder builder)
    {
        // Check.NotNull throws at once when the builder is null.
        Check.NotNull(builder, nameof(builder));

        builder.Entity<RoofBolterClient>(b =>
        {
            // Changing DbTablePrefix or DbSchema renames or moves every table in this method at
            // once, so the database schema has to be updated to match.
            b.ToTable(RoofBolterDbProperties.DbTablePrefix + "RoofBolterClients", RoofBolterDbProperties.DbSchema);
            b.ConfigureByConvention();
        });

        builder.Entity<RoofBolterRecord>(b =>
        {
            b.ToTable(RoofBolterDbProperties.DbTablePrefix + "RoofBolterRecords", RoofBolterDbProperties.DbSchema);
            b.ConfigureByConvention(); //auto configure for the base class props
            // Test data has no navigation back to its record. A record's TestData collection is
            // filled from the rows whose RecordId equals the record's Id.
            b.HasMany(x => x.TestData).WithOne().HasForeignKey(x => x.RecordId);
        });

        builder.Entity<RoofBolterTestData>(b =>
        {
            b.ToTable(RoofBolterDbProperties.DbTablePrefix + "RoofBolterTestDatas", RoofBolterDbProperties.DbSchema, table =>
            {
                // Stores a comment on the table in the database itself.
                table.HasComment("试验数据数组");
            });
            b.ConfigureByConvention(); //auto configure for the base class props
        });

        builder.Entity<RoofBolterPhoto>(b =>
        {
            b.ToTable(RoofBolterDbProperties.DbTablePrefix + "RoofBolterPhotos", RoofBolterDbProperties.DbSchema);
            b.ConfigureByConvention(); //auto configure for the base class props
        });
    }
}
