/*
 * Maps the principal-or-advisory-agency catalog. Description is limited to 150 characters, Status
 * defaults to Active, and migrations seed three fixed rows.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class PrincipalOrAdvisoryAgencyConfiguration : IEntityTypeConfiguration<PrincipalOrAdvisoryAgency>
{
    public void Configure(EntityTypeBuilder<PrincipalOrAdvisoryAgency> builder)
    {
        builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
        // A Status equal to the enum's zero value is not sent on insert, so the column receives
        // Active instead.
        builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

        builder.HasData(new[]
        {
            new PrincipalOrAdvisoryAgency()
            {
                // Seed rows need explicit Ids. Row 1 is seeded Inactive while rows 2 and 3 are
                // Active.
                Id = 1, Description = "- Por definir -", Status = GeneralStatusEnum.Inactive
            },
            new PrincipalOrAdvisoryAgency()
            {
                Id = 2, Description = "Principal", Status = GeneralStatusEnum.Active
            },
            new PrincipalOrAdvisoryAgency()
            {
                Id = 3, Description = "Advisory Agency", Status = GeneralStatusEnum.Active
            }
        });
    }
}
