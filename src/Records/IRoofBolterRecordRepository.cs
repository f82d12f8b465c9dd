/*
 * Record repository adding a serial-number lookup; the tests expect an exact match or null.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.RoofBolter.Records;

public interface IRoofBolterRecordRepository : IRepository<RoofBolterRecord, Guid>
{
    Task<RoofBolterRecord> GetBySerialNoAsync(string serialNo);
}
