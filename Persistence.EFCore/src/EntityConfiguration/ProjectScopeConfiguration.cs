/*
 * Declares how the ProjectScope catalog is stored and seeds its 21 rows. Description is a required
 * string of at most 150 characters, and Status is required with a database default of Active. The
 * seed supplies ids 1 to 21, all Active, and migrations insert them with these explicit values.
 * The same rules are written separately in ProjectDeliveryConfiguration, so a change to one
 * catalog does not reach the other.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    /// <summary>
    /// EF Core picks this up only when the configuration is applied to the model builder, and the
    /// class holds no state.
    /// </summary>
    public class ProjectScopeConfiguration : IEntityTypeConfiguration<ProjectScope>
    {
        /// <summary>
        /// Runs while the model is built, and each call inside only adds metadata to the builder.
        /// </summary>
        public void Configure(EntityTypeBuilder<ProjectScope> builder)
        {
            // The limit sizes the column, so every seeded description has to fit within 150
            // characters. IsRequired makes the column non-nullable, so an insert with a null
            // description fails at the database.
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            // Inserts through SaveChanges omit Status when it equals the enum's CLR default, the
            // member with value zero, and the database then fills in Active. The seed rows below
            // are unaffected because migrations write their values explicitly.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

            // Each seed row must carry its key, since migrations compare seed data by id. Adding a
            // row yields an insert, editing a description yields an update of that id, and
            // removing or renumbering rows yields deletes and inserts. Only Id, Description and
            // Status are set, so any other required column of ProjectScope would need a value here
            // too.
            builder.HasData(
                new ProjectScope
                {
                    Id = 1,
                    Description = "Advysory",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 2,
                    Description = "BIM",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 3,
                    Description = "Bussines Case",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 4,
                    Description = "Construction Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 5,
                    Description = "Due Diligence",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 6,
                    Description = "Feacibility",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 7,
                    Description = "Master Plan",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 8,
                    Description = "MEP",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 9,
                    Description = "Monitoring",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 10,
                    Description = "Owner's Representation",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 11,
                    Description = "Planning",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 12,
                    Description = "Preconstruction",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 13,
                    Description = "Pricing",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 14,
                    Description = "Procurement",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 15,
                    Description = "Project Condition Assesment",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 16,
                    Description = "Project Management",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 17,
                    Description = "PSPM",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 18,
                    Description = "Quality & Assurance",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 19,
                    Description = "Start up Test",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 20,
                    Description = "Technical & C Monitoring",
                    Status = GeneralStatusEnum.Active
                },
                new ProjectScope
                {
                    Id = 21,
                    Description = "Test & Balance",
                    Status = GeneralStatusEnum.Active
                }
            );
        }
    }
}
