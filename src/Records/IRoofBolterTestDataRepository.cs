/*
 * Test row repository contract, adding nothing to the generic Guid-keyed repository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.RoofBolter.Records;

public interface IRoofBolterTestDataRepository : IRepository<RoofBolterTestData, Guid>
{
}
