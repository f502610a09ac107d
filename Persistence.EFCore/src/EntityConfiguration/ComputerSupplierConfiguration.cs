/*
 * Defines the computer supplier catalog: a required description of up to 150 characters, an Active
 * default for Status, and four seeded suppliers that migrations insert.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ComputerSupplierConfiguration : IEntityTypeConfiguration<ComputerSupplier>
{
    public void Configure(EntityTypeBuilder<ComputerSupplier> builder)
    {

        builder.Property(p => p.Description)
          .HasMaxLength(150)
          .IsRequired();

        // The default applies only on insert and only when Status still has its CLR default. The
        // seeded rows state Active explicitly anyway.
        builder.Property(p => p.Status)
          .HasDefaultValue(GeneralStatusEnum.Active)
          .IsRequired();

        builder.HasData(new List<ComputerSupplier>
        {
            new()
            {
                // Keys are fixed in the seed so that migrations can match rows. A new supplier
                // needs the next unused Id, here 5.
                Id = 1,
                Description = "Oficial LORLERA",
                Status = GeneralStatusEnum.Active,
            },
            new()
            {
                Id = 2,
                Description = "APT",
                Status = GeneralStatusEnum.Active,
            },
             new()
            {
                Id = 3,
                Description = "KC",
                Status = GeneralStatusEnum.Active,
            },
             new()
            {
                Id = 4,
                Description = "Personal",
                Status = GeneralStatusEnum.Active,
            },
        });
    }
}
