/*
 * Defines the country catalog with required description and abbreviation columns, and seeds two
 * countries that the invoice address mapping refers to.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Runtime;

namespace Persistence.EFCore.EntityConfiguration;

public class CountryConfiguration : IEntityTypeConfiguration<Country>
{
    public void Configure(EntityTypeBuilder<Country> builder)
    {
        builder.Property(p => p.Description)
          .HasMaxLength(150)
          .IsRequired();

        // A maximum length of 5 leaves room for codes longer than the two-letter ones seeded here,
        // such as MX.
        builder.Property(p => p.Abbrev)
          .HasMaxLength(5)
          .IsRequired();

        builder.HasData(new List<Country>()
        {
            new()
            {
                // Seeded rows must keep these Ids, because other rows, such as invoice addresses,
                // point to them through CountryId.
                Id = 1,
                Description = "México",
                Abbrev="MX",
                Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
            },
            new()
            {
                Id=2,
                Description = "Costa Rica",
                Abbrev="CR",
                Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
            }
        });
    }
}
