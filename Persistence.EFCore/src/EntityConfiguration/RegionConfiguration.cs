/*
 * Maps the Region catalog and seeds it with six fixed rows. Description and ShortDescription are
 * required and capped in length, and Status defaults to Active in the database. The seed rows
 * become part of the model, so migrations insert them, and later edits to these values produce
 * update migrations.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class RegionConfiguration : IEntityTypeConfiguration<Region>
    {
        public void Configure(EntityTypeBuilder<Region> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            builder.Property(p => p.ShortDescription).HasMaxLength(50).IsRequired();
            // The database default is used only when EF sends no value, which happens when Status
            // holds its CLR default on insert.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

            //SEED DATA
            builder.HasData(new Region[]
            {
                new Region()
                {
                    // Seed rows need explicit Ids, here 1 to 6; the ShortDescription codes are
                    // plain strings with no uniqueness set in this configuration.
                    Id = 1,
                    Description = "México Napoles PJM Region",
                    ShortDescription = "MEX-PJM",
                    Status = GeneralStatusEnum.Active
                },
                new Region()
                {
                    Id = 2,
                    Description = "Mexico National",
                    ShortDescription = "MX-NATIONAL",
                    Status = GeneralStatusEnum.Active
                },
                new Region()
                {
                    Id = 3,
                    Description = "Monterrey",
                    ShortDescription = "MEX-MTY",
                    Status = GeneralStatusEnum.Active
                },
                new Region()
                {
                    Id = 4,
                    Description = "Guadalajara",
                    ShortDescription = "MEX-GDL",
                    Status = GeneralStatusEnum.Active
                },
                new Region()
                {
                    Id = 5,
                    Description = "Tijuana",
                    ShortDescription = "MEX-TIJ",
                    Status = GeneralStatusEnum.Active
                },
                new Region()
                {
                    Id = 6,
                    Description = "Costa Rica",
                    ShortDescription = "CR-PJM",
                    Status = GeneralStatusEnum.Active
                }
            });
        }
    }
}
