/*
 * Maps the SupplierCategory catalog and seeds it with thirteen categories. Description, Abbrev and
 * Status are all required, with Description capped at 150 characters, Abbrev at 10, and Status
 * defaulting to Active in the database. The seed rows are part of the model, so migrations create
 * them, and changing any of their values here yields an update migration rather than a runtime
 * change.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierCategoryConfiguration : IEntityTypeConfiguration<SupplierCategory>
    {
        public void Configure(EntityTypeBuilder<SupplierCategory> builder)
        {
            builder.Property(p => p.Description).IsRequired().HasMaxLength(150);
            // The default fills Status only when EF sends nothing, which happens when the property
            // holds its CLR default on insert.
            builder.Property(p => p.Status).IsRequired().HasDefaultValue(GeneralStatusEnum.Active);
            // Abbrev is not unique under this configuration: the seeds below reuse CON for Ids 10
            // and 11 and MI for Ids 9 and 12, so a lookup by Abbrev can return more than one row.
            builder.Property(p => p.Abbrev).IsRequired().HasMaxLength(10);

            // Each seeded row sets Status to Active explicitly, matching the column default, and
            // every Abbrev fits well within the ten-character limit, the longest being three
            // characters.
            builder.HasData(new SupplierCategory[]
            {
                new SupplierCategory()
                {
                    // Ids 1 to 13 are set by hand because HasData requires explicit keys; each
                    // must stay unique, and removing a row here makes the next migration delete it
                    // from the database.
                    Id = 1,
                    Description = "Construcción",
                    Abbrev = "C",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 2,
                    Description = "Diseño",
                    Abbrev = "D",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 3,
                    Description = "Mobiliario",
                    Abbrev = "MO",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 4,
                    Description = "Acabados",
                    Abbrev = "A",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 5,
                    Description = "Ingenierías",
                    Abbrev = "ING",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 6,
                    Description = "Tecnología",
                    Abbrev = "T",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 7,
                    Description = "Gestores",
                    Abbrev = "G",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 8,
                    Description = "Inst. Mecánico-Eléctricas",
                    Abbrev = "IME",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 9,
                    Description = "Misceláneos PM",
                    Abbrev = "MI",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 10,
                    Description = "Consultores PM",
                    Abbrev = "CON",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 11,
                    Description = "Consultores soporte",
                    Abbrev = "CON",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 12,
                    Description = "Misceláneos",
                    Abbrev = "MI",
                    Status = GeneralStatusEnum.Active
                },
                new SupplierCategory()
                {
                    Id = 13,
                    Description = "Honorarios",
                    Abbrev = "H",
                    Status = GeneralStatusEnum.Active
                }
            });
        }
    }
}
