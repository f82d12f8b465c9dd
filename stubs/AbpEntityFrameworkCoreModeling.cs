// Stand-in for Volo.Abp.EntityFrameworkCore.Modeling, which is not served: only the members this module calls.
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>
    /// Maps the Id of the entity base class as the key, assigned by the application.
    /// </summary>
    public static void ConfigureByConvention(this EntityTypeBuilder b)
    {
        b.HasKey(nameof(IEntity<object>.Id));
        b.Property(nameof(IEntity<object>.Id)).ValueGeneratedNever();
    }
}
