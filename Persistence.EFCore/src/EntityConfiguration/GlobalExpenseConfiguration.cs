/*
 * Maps the GlobalExpense catalog entity for Entity Framework Core. It sets length limits, required
 * flags and database defaults on its columns, and seeds four rows that migrations insert. The
 * model is built from this configuration, so any edit here reaches the database only through a new
 * migration.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class GlobalExpenseConfiguration : IEntityTypeConfiguration<GlobalExpense>
{
    public void Configure(EntityTypeBuilder<GlobalExpense> builder)
    {
        builder
            .Property(p => p.OnlyForPSPM)
            .HasDefaultValue(false)
            .IsRequired();

        builder
            .Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();

        builder
            .Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // Seed rows need explicit Id values because migrations match them by key. Changing an Id
        // is generated as a delete plus an insert, while changing another field becomes an update.
        // Only Id 3 has OnlyForPSPM set to true.
        builder.HasData
        (
            new GlobalExpense
            {
                Id = 1,
                Description = "Hospedaje",
                OnlyForPSPM = false,
                Status = GeneralStatusEnum.Active,
            },
            new GlobalExpense
            {
                Id = 2,
                Description = "Viajes/Tickets de vuelo",
                OnlyForPSPM = false,
                Status = GeneralStatusEnum.Active,
            },
            new GlobalExpense
            {
                Id = 3,
                Description = "Pago a proveedores",
                OnlyForPSPM = true,
                Status = GeneralStatusEnum.Active,
            },
            new GlobalExpense
            {
                Id = 4,
                Description = "Otros",
                OnlyForPSPM = false,
                Status = GeneralStatusEnum.Active,
            }
        );
    }
}
