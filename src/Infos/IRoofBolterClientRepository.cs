/*
 * Client repository contract, adding nothing to the generic Guid-keyed repository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.RoofBolter.Infos;

public interface IRoofBolterClientRepository : IRepository<RoofBolterClient, Guid>
{
}
