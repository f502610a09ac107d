using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{

    public class EmployeeBenefitConfiguration : IEntityTypeConfiguration<EmployeeBenefit>
    {
        public void Configure(EntityTypeBuilder<EmployeeBenefit> builder)
        {
            builder.Property(p => p.Description)
                .HasMaxLength(150)
                .IsRequired();

            // The default applies only when the column is not given on insert.
            builder.Property(p => p.Status)
                .HasDefaultValue(GeneralStatusEnum.Active)
                .IsRequired();

            // The seed objects are instances of this entity inside the EmployeeBenefit
            // configuration; ids 1 to 3 are fixed and must stay stable for existing references.
            builder.HasData(
               new EmployeeBenefit { Id = 1, Description = "Seguro de Vida y Gastos Médicos Mayores Básico", Status = GeneralStatusEnum.Active },
               new EmployeeBenefit { Id = 2, Description = "Benefit Plan", Status = GeneralStatusEnum.Active },
               new EmployeeBenefit { Id = 3, Description = "N/A", Status = GeneralStatusEnum.Active });
        }
    }

}
