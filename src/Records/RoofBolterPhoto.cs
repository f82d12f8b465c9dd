/*
 * Guid-keyed entity with no fields beyond its inherited Id.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.RoofBolter.Records;

public class RoofBolterPhoto : Entity<Guid>
{
}
