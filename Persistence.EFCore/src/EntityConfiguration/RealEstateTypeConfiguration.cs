/*
 * Defines the real estate type catalog under the same rules as the project type catalog: a
 * required description of up to 150 characters, a status defaulting to Active, and seed data.
 * Eighteen rows with Ids 1 to 18 are seeded. Seventeen are Active, and the last one, Id 18, is
 * seeded as Inactive.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class RealEstateTypeConfiguration : IEntityTypeConfiguration<RealEstateType>
{
    public void Configure(EntityTypeBuilder<RealEstateType> builder)
    {
        // Description is capped at 150 characters, so seed text and later edits must fit within
        // that length.
        builder.Property(p => p.Description).HasMaxLength(150).IsRequired();

        // Every seed row sets Status itself, so the Inactive value on Id 18 is written as given
        // instead of being replaced by the Active default.
        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // Ids are fixed so that migrations can match rows by key. Reordering the entries changes
        // nothing, but renumbering one becomes a delete of the old Id and an insert of the new
        // one.
        builder.HasData(
            new RealEstateType { Id = 1, Description = "Auto", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 2, Description = "Education", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 3, Description = "Entertainment", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 4, Description = "Government", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 5, Description = "Healthcare", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 6, Description = "Hospitality", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 7, Description = "Industrial", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 8, Description = "Life Sciences", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 9, Description = "Mission Critical", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 10, Description = "Multi Use", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 11, Description = "Multi-Family", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 12, Description = "Office", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 13, Description = "Religious", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 14, Description = "Residential", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 15, Description = "Retail", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 16, Description = "Sports", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 17, Description = "Transportation", Status = GeneralStatusEnum.Active },
            new RealEstateType { Id = 18, Description = "- Por definir -", Status = GeneralStatusEnum.Inactive });
    }
}
