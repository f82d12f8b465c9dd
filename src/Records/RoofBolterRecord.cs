/*
 * Record entity with a serial number, creation time and test rows; the row list exists from
 * construction, so callers add rows directly.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.RoofBolter.Records;

public class RoofBolterRecord : Entity<Guid>
{
    public string SerialNo { get; set; }

    public DateTime CreationTime { get; set; }

    public ICollection<RoofBolterTestData> TestData { get; } = new List<RoofBolterTestData>();
}
