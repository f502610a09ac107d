/*
 * Maps the SatPaymentMethod catalog: Description and Key are required and capped at 150 and 50
 * characters, Status gets an Active database default, and one row is seeded.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SatPaymentMethodConfiguration : IEntityTypeConfiguration<SatPaymentMethod>
    {
        public void Configure(EntityTypeBuilder<SatPaymentMethod> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            builder.Property(p => p.Key).HasMaxLength(50).IsRequired();
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active);

            #region Seed Data
            builder.HasData(new SatPaymentMethod[]
            {
                new SatPaymentMethod()
                {
                    // HasData needs the key set explicitly; this single seed row takes Id 1, with
                    // its Key stored as the literal string shown.
                    Id = 1,
                    Description = "Pago en parcialidades o diferido",
                    Key = "PPD",
                    Status = GeneralStatusEnum.Active
                }
            });
            #endregion
        }
    }
}
