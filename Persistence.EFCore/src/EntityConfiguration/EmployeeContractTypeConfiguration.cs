/*
 * Maps the EmployeeContractType catalog: a required description of at most 150 characters, a
 * required status defaulting to Active, and five seeded contract types.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{

    public class EmployeeContractTypeConfiguration : IEntityTypeConfiguration<EmployeeContractType>
    {
        public void Configure(EntityTypeBuilder<EmployeeContractType> builder)
        {
            // IsRequired makes the column non-nullable, so an insert with a null description fails
            // at the database.
            builder.Property(p => p.Description)
                .HasMaxLength(150)
                .IsRequired();

            // The default applies only when EF omits the value on insert, which it does when the
            // property holds its CLR default.
            builder.Property(p => p.Status)
                .HasDefaultValue(GeneralStatusEnum.Active)
                .IsRequired();

            // The seed objects are instances of this entity inside the EmployeeContractType
            // configuration; ids 1 to 5 are fixed, so renumbering changes what stored references
            // point to.
            builder.HasData(
               new EmployeeContractType { Id = 1, Description = "Obra determinada", Status = GeneralStatusEnum.Active },
               new EmployeeContractType { Id = 2, Description = "Tiempo Determinado", Status = GeneralStatusEnum.Active },
               new EmployeeContractType { Id = 3, Description = "Indeterminado", Status = GeneralStatusEnum.Active },
               new EmployeeContractType { Id = 4, Description = "Honorarios", Status = GeneralStatusEnum.Active },
               new EmployeeContractType { Id = 5, Description = "Temporal", Status = GeneralStatusEnum.Active });
        }
    }

}
