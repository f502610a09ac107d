/*
 * Configures the job level catalog with a required, length-limited description, a status that
 * defaults to active in the database, and four fixed rows seeded through migrations.
 */
namespace Persistence.EFCore.EntityConfiguration
{
    using BELROREN.Domain.Enums;
    using BELROREN.Domain.POCOEntities.CatalogEntities;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /////// <summary>Initial POCO_EntityFrameworkMapping building configuration </summary>
    public class EmployeeJobLevelConfiguration
    : IEntityTypeConfiguration<EmployeeJobLevel>
    {
        public void Configure(EntityTypeBuilder<EmployeeJobLevel> builder)
        {
            // This maps to a non-nullable column of at most 150 characters, so a null or longer
            // description fails when saved.
            builder.Property(p => p.Description)
                .HasMaxLength(150)
                .IsRequired();

            builder.Property(p => p.Status)
                .HasDefaultValue(GeneralStatusEnum.Active)
                .IsRequired();

            // Seeded rows need explicit Ids. Changing an Id or a value here makes the next
            // migration update or delete the matching row.
            builder.HasData(
               new EmployeeJobLevel { Id = 1, Description = "A", Status = GeneralStatusEnum.Active },
               new EmployeeJobLevel { Id = 2, Description = "B", Status = GeneralStatusEnum.Active },
               new EmployeeJobLevel { Id = 3, Description = "C", Status = GeneralStatusEnum.Active },
               new EmployeeJobLevel { Id = 4, Description = "Jr.", Status = GeneralStatusEnum.Active }
               );
        }
    }
}
