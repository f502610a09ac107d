/*
 * Maps the DeregisterType catalog in EF Core: a required status defaulting to Active, a required
 * description of at most 150 characters, and two seeded rows.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class DeregisterTypeConfiguration : IEntityTypeConfiguration<DeregisterType>
    {
        public void Configure(EntityTypeBuilder<DeregisterType> builder)
        {
            builder.Property(p => p.Status)
                   .HasDefaultValue(GeneralStatusEnum.Active)
                   .IsRequired();

            builder.Property(p => p.Description)
                   .IsRequired()
                   .HasMaxLength(150);

            // Seeded ids 1 and 2 are fixed and are what DeregisteredEmployee.DeregisterTypeId
            // stores, so renumbering them changes existing references.
            builder.HasData(
                new DeregisterType { Id = 1, Description = "Involuntaria", Status = GeneralStatusEnum.Active },
                new DeregisterType { Id = 2, Description = "Voluntaria", Status = GeneralStatusEnum.Active }
            );
        }
    }
}
