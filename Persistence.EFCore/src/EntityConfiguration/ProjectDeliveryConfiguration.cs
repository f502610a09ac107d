/*
 * Declares how the ProjectDelivery catalog is stored under EF Core's fluent API and seeds its nine
 * fixed rows. Description becomes a required column of at most 150 characters and Status a
 * required column with a database default of Active. Migrations write rows 1 through 9, and only
 * id 1 is seeded Inactive.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ProjectDeliveryConfiguration : IEntityTypeConfiguration<ProjectDelivery>
    {
        /// <summary>
        /// EF Core calls this while building the model once the configuration is applied to the
        /// context, so it only records metadata and reads or writes no rows itself.
        /// </summary>
        public void Configure(EntityTypeBuilder<ProjectDelivery> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            // The default applies when an insert leaves the column out, and SaveChanges leaves it
            // out when Status holds the enum's CLR default, which is the member with value zero.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

            // Seed rows need explicit keys because migrations match them by id, so editing or
            // removing one here yields update or delete steps in the next migration.
            builder.HasData(
                new ProjectDelivery
                {
                    Id = 1,
                    Description = "- Por definir -",
                    Status = GeneralStatusEnum.Inactive
                },
                new ProjectDelivery
                {
                    Id = 2,
                    Description = "Capital Improvement",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 3,
                    Description = "Consulting Services",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 4,
                    Description = "Development Advisory",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 5,
                    Description = "Development Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 6,
                    Description = "Move Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 7,
                    Description = "Program Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 8,
                    Description = "Tenant Improvement Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectDelivery
                {
                    Id = 9,
                    Description = "Tenant Improvement Oversight",
                    Status = GeneralStatusEnum.Active
                }
            );
        }
    }
}
