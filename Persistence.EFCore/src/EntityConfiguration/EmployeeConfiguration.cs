/*
 * Maps Employee in EF Core: length-limited name columns, inline owned contact details, a Draft
 * default status, a Profile link, ExtraProfiles and Documents collections, and one seeded system
 * employee.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class EmployeeConfiguration : IEntityTypeConfiguration<Employee>
    {
        public void Configure(EntityTypeBuilder<Employee> builder)
        {
            builder.Property(p => p.Name)
                .HasMaxLength(150)
                .IsRequired();

            builder.Property(p => p.FatherLastName)
                .HasMaxLength(150)
                .IsRequired();

            builder.Property(p => p.MotherLastName)
                .HasMaxLength(150);

            // As an owned type, the three contact fields live in Employee's own table under these
            // renamed columns, not in a separate table.
            builder.OwnsOne(o => o.TelnelorContactInfo, c =>
            {
                c.Property(p => p.Email).HasMaxLength(50).HasColumnName("TelnelorEmail");
                c.Property(p => p.CellPhone).HasMaxLength(15).HasColumnName("TelnelorCellPhone");
                c.Property(p => p.Comments).HasMaxLength(255).HasColumnName("TelnelorContactComments");
            });

            builder.Property(p => p.ShortName)
                .HasMaxLength(150);

            // When the property holds its CLR default on insert, EF omits it and the database
            // fills in Draft.
            builder.Property(p => p.Status)
                .HasDefaultValue(EmployeeStatusEnum.Draft);

            builder.HasOne(u => u.Profile)
                .WithMany(p => p.Employees)
                .HasForeignKey(u => u.ProfileId);

            // FullName is excluded from the model, so it has no column and cannot be used in
            // queries translated to SQL.
            builder.Ignore(p => p.FullName);

            builder.Property(p => p.HasUserAccount)
                .HasDefaultValue(false)
                .IsRequired();

            //Agregar las relaciones 1:N a las entidades hijas
            builder.HasMany(p => p.ExtraProfiles)
               .WithOne(ep => ep.Employee)           // navegación inversa
               .HasForeignKey(ep => ep.EmployeeId);

            //Agregar las relaciones 1:N a las entidades hijas
            builder.HasMany(e => e.Documents)
                .WithOne(d => d.Employee)
                .HasForeignKey(d => d.EmployeeId);

            // The seed row references ProfileId 1, so a Profile with id 1 must also be seeded, or
            // the migration's insert fails the foreign key.
            builder.HasData(new Employee()
            {
                Id = 1,
                Name = "System",
                FatherLastName = "Administrator",
                ShortName = "Sys Admin",
                Status = EmployeeStatusEnum.Active,
                ProfileId = 1,
            });
        }
    }
}
