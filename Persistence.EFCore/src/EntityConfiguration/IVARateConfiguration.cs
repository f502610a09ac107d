/*
 * Maps the IVARate catalog entity to its table, sets column limits and defaults, and seeds four
 * rates that migrations insert.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class IVARateConfiguration : IEntityTypeConfiguration<IVARate>
{
    public void Configure(EntityTypeBuilder<IVARate> builder)
    {
        // nameof yields the class name, so the table is named IVARates whatever name the DbSet
        // has.
        builder.ToTable(nameof(IVARate) + "s");

        builder
            .Property(p => p.RateName)
            .HasMaxLength(10)
            .IsRequired();

        // Precision 18 with scale 4 keeps four decimal places and up to 14 integer digits, so a
        // seeded 0.08M is stored as 0.0800.
        builder
            .Property(p => p.RateValue)
            .HasPrecision(18, 4)
            .IsRequired();

        builder
            .Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // Each RateValue is the fraction that matches its RateName. For example, Id 3 pairs "13%"
        // with 0.13M. The two fields are seeded separately, so editing one does not change the
        // other.
        builder.HasData
        (
            new IVARate
            {
                Id = 1,
                RateName = "0%",
                RateValue = 0,
                Status = GeneralStatusEnum.Active,
            },
            new IVARate
            {
                Id = 2,
                RateName = "8%",
                RateValue = 0.08M,
                Status = GeneralStatusEnum.Active,
            },
            new IVARate
            {
                Id = 3,
                RateName = "13%",
                RateValue = 0.13M,
                Status = GeneralStatusEnum.Active,
            },
            new IVARate
            {
                Id = 4,
                RateName = "16%",
                RateValue = 0.16M,
                Status = GeneralStatusEnum.Active,
            }
        );
    }
}
