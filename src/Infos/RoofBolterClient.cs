/*
 * Guid-keyed entity with no fields beyond its inherited Id.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.RoofBolter.Infos;

public class RoofBolterClient : Entity<Guid>
{
}
