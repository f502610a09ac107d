/*
 * Maps the project assignment catalog. Description is required and capped at 150 characters,
 * Status defaults to Active, and five assignment rows with Ids 1 to 5 are seeded, all Active.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectAssignmentConfiguration : IEntityTypeConfiguration<ProjectAssignment>
{
    public void Configure(EntityTypeBuilder<ProjectAssignment> builder)
    {
        builder.Property(p => p.Description).IsRequired().HasMaxLength(150);
        // On insert, a Status left at the enum's zero value is not sent, so the database stores
        // Active.
        builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

        builder.HasData(new[]
        {
            new ProjectAssignment()
            {
                // Seed rows need fixed Ids. Changing one alters what the next migration writes,
                // and reusing one fails model validation.
                Id = 1,
                Description = "NORVATEC Comercial",
                Status = GeneralStatusEnum.Active
            },
            new ProjectAssignment()
            {
                Id = 2,
                Description = "NORVATEC Industrial",
                Status = GeneralStatusEnum.Active
            },
            new ProjectAssignment()
            {
                Id = 3,
                Description = "Deal W/Broker",
                Status = GeneralStatusEnum.Active
            },
            new ProjectAssignment()
            {
                Id = 4,
                Description = "GOS",
                Status = GeneralStatusEnum.Active
            },
            new ProjectAssignment()
            {
                Id = 5,
                Description = "Other",
                Status = GeneralStatusEnum.Active
            }
        });
    }
}
