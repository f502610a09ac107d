/*
 * Defines the project type catalog: a required description of up to 150 characters, a status
 * defaulting to Active, and ten seed rows with fixed Ids 1 to 10 that migrations insert into the
 * table.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectTypeConfiguration : IEntityTypeConfiguration<ProjectType>
{
    public void Configure(EntityTypeBuilder<ProjectType> builder)
    {
        builder.Property(p => p.Description).HasMaxLength(150).IsRequired();

        // Every seed row below sets Status explicitly, so the Active default only applies to rows
        // inserted later without a value.
        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // EF Core tracks seed rows by Id across migrations, so editing a Description produces an
        // update, while changing or removing an Id produces a delete of the old row and an insert
        // of the new one.
        builder.HasData(
            new ProjectType { Id = 1, Description = "CE / Corporate Environment", Status = GeneralStatusEnum.Active },
            new ProjectType
                { Id = 2, Description = "CS / PJM New Construction - Core & Shell", Status = GeneralStatusEnum.Active },
            new ProjectType
                { Id = 3, Description = "DC / Development Consulting", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 4, Description = "EDU / Educational", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 5, Description = "IND / PJM Industrial", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 6, Description = "INT / PJM Interiores", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 7, Description = "MM / Move Management", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 8, Description = "RET / PJM Retail", Status = GeneralStatusEnum.Active },
            new ProjectType
                { Id = 9, Description = "SUST / Sustainabulity - Accessibility", Status = GeneralStatusEnum.Active },
            new ProjectType { Id = 10, Description = "OT / Other", Status = GeneralStatusEnum.Active });
    }
}
