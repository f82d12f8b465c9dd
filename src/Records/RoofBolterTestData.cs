/*
 * Test row entity whose RecordId points to the record that owns it.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.RoofBolter.Records;

public class RoofBolterTestData : Entity<Guid>
{
    public Guid RecordId { get; set; }

    public DateTime CreationTime { get; set; }
}
