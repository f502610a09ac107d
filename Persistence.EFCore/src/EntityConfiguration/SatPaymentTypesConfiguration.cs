/*
 * Maps the SatPaymentType catalog the same way as the other Sat catalogs here: a required
 * Description and Key with 150 and 50 character caps, an Active default for Status, and one seeded
 * row.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SatPaymentTypesConfiguration : IEntityTypeConfiguration<SatPaymentType>
    {
        public void Configure(EntityTypeBuilder<SatPaymentType> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            builder.Property(p => p.Key).HasMaxLength(50).IsRequired();
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active);

            #region Seed Data
            builder.HasData(new SatPaymentType[]
            {
                new SatPaymentType()
                {
                    // This row, with Id 1, is the only seed; another seed row would need its own
                    // distinct explicit Id.
                    Id = 1,
                    Description = "Otros",
                    Key = "99",
                    Status = GeneralStatusEnum.Active
                }
            });
            #endregion
        }
    }
}
